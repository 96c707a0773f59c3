/*
 * Talks to a remote desktop client over a dynamic virtual channel to list the client's devices and
 * read their connect, disconnect and button events. The constructor opens the channel, exchanges
 * versions and turns events on, in that order. Requests go out through WriteData, which adds a
 * DVCHeader. Replies come back through ReadData, which joins raw frames from ReadAll into one
 * packet that still begins with its 4-byte DVCHeader. GetConnectedDevices and ReadEventcode decode
 * those packets and share deviceCache, which supplies ids missing from later events, and
 * pendingEvents, which holds events that arrive before a device list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using AlmeLor.Button;

namespace AlmeLor.RDP
{
    public class RdpDriverCommunication : AbstractDriverCommunication, IDriverCommunication
    {
        /// <summary>
        /// P/Invoke declarations for the Terminal Services virtual channel API. WTS_INFO_CLASS must
        /// keep the native order, because its implicit values 0 to 24 are what is passed.
        /// </summary>
        private class WtsApi32
        {
            public const uint INFINITE = 0xFFFFFFFF;

            // dynamic channel
            public const int WTS_CHANNEL_OPTION_DYNAMIC = 0x00000001;

            // dynamic channel ordered priority; WTS_CHANNEL_PRIORITY_LOW = 0 - obviously can't use a const for that...
            public const int WTS_CHANNEL_OPTION_DYNAMIC_PRI_LOW = 0x00000000;     // 0x00000000
            public const int WTS_CHANNEL_OPTION_DYNAMIC_PRI_MED = 0x00000002;     // 0x00000002
            public const int WTS_CHANNEL_OPTION_DYNAMIC_PRI_HIGH = 0x00000004;     // 0x00000004
            public const int WTS_CHANNEL_OPTION_DYNAMIC_PRI_REAL = 0x00000006;     // 0x00000006

            // Disable dynamic channel data compression
            public const int WTS_CHANNEL_OPTION_DYNAMIC_NO_COMPRESS = 0x00000008;

            public const int WTS_CURRENT_SESSION = -1;
            public const int WTS_ANY_SESSION = -2;

            // flags for channel data
            public const int CHANNEL_FLAG_FIRST = 1;
            public const int CHANNEL_FLAG_LAST = 2;
            public const int CHANNEL_FLAG_MIDDLE = 0;

            public const int CHANNEL_CHUNK_LENGTH = 1600;

            // CHANNEL_CHUNK_LENGTH + sizeof(CHANNEL_PDU_HEADER)
            public const int CHANNEL_PDU_LENGTH = 1608;

            [DllImport("Wtsapi32.dll", SetLastError = true)]
            public static extern IntPtr WTSVirtualChannelOpen(IntPtr server, int sessionId, [MarshalAs(UnmanagedType.LPStr)] string virtualName);

            [DllImport("Wtsapi32.dll", SetLastError = true)]
            public static extern IntPtr WTSVirtualChannelOpenEx(int sessionId, [MarshalAs(UnmanagedType.LPStr)] string virtualName, int flags);

            [DllImport("Wtsapi32.dll", SetLastError = true)]
            public static extern int WTSVirtualChannelWrite(IntPtr channelHandle, byte[] buffer, int length, out int bytesWritten);

            [DllImport("Wtsapi32.dll", SetLastError = true)]
            public static extern int WTSVirtualChannelRead(IntPtr channelHandle, uint timeout, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 3)] byte[] buffer, uint length, out int bytesRead);

            [DllImport("Wtsapi32.dll", SetLastError = true)]
            public static extern bool WTSVirtualChannelClose(IntPtr channelHandle);

            [DllImport("Wtsapi32.dll")]
            public static extern bool WTSQuerySessionInformation(
                IntPtr hServer, int sessionId, WTS_INFO_CLASS wtsInfoClass, out IntPtr ppBuffer, out uint pBytesReturned);

            [DllImport("wtsapi32.dll", ExactSpelling = true, SetLastError = false)]
            public static extern void WTSFreeMemory(IntPtr memory);

            public enum WTS_INFO_CLASS
            {
                WTSInitialProgram,
                WTSApplicationName,
                WTSWorkingDirectory,
                WTSOEMId,
                WTSSessionId,
                WTSUserName,
                WTSWinStationName,
                WTSDomainName,
                WTSConnectState,
                WTSClientBuildNumber,
                WTSClientName,
                WTSClientDirectory,
                WTSClientProductId,
                WTSClientHardwareId,
                WTSClientAddress,
                WTSClientDisplay,
                WTSClientProtocolType,
                WTSIdleTime,
                WTSLogonTime,
                WTSIncomingBytes,
                WTSOutgoingBytes,
                WTSIncomingFrames,
                WTSOutgoingFrames,
                WTSClientInfo,
                WTSSessionInfo
            }
        }

        // once set, remote mode does not change
        public RemoteMode? Mode => RemoteMode.RDP;
        public uint ClientMajorVersion { get; private set; }
        public uint ClientMinorVersion { get; private set; }
        public bool RequiresPolling => false;

        /// <summary>
        /// Channel handle used by every read and write; the constructor throws rather than keep
        /// IntPtr.Zero.
        /// </summary>
        private System.IntPtr dvcHandle;
        /// <summary>
        /// Raw channel bytes not yet consumed as a whole frame, kept between ReadData calls so a
        /// frame split across reads completes later.
        /// </summary>
        private List<byte> recvBuf = new List<byte>();
        /// <summary>
        /// Payloads of the frames joined so far, until a frame carries CHANNEL_FLAG_LAST.
        /// </summary>
        private List<byte> currentPacket = new List<byte>();
        /// <summary>
        /// Device details keyed by the one-byte id the client sends. Entries are added by device
        /// lists and connect events and removed on disconnect.
        /// </summary>
        private Dictionary<uint, DeviceData> deviceCache = new Dictionary<uint, DeviceData>();
        /// <summary>
        /// Whole packets that arrived while GetConnectedDevices waited for its reply. ReadEventcode
        /// serves these before reading the channel.
        /// </summary>
        private Queue<byte[]> pendingEvents = new Queue<byte[]>();

        /// <summary>
        /// Throws when the channel cannot be opened or the version reply has no payload. After
        /// ReceiveEvents(true), event packets can arrive between other replies.
        /// </summary>
        public RdpDriverCommunication(bool verbose = false)
        {
            dvcHandle = WtsApi32.WTSVirtualChannelOpenEx(WtsApi32.WTS_CURRENT_SESSION, "olydrv", WtsApi32.WTS_CHANNEL_OPTION_DYNAMIC);
            if (dvcHandle == IntPtr.Zero) // NOTE: intptr check for null/zero not nullcheck!
            {
                if (verbose)
                    System.Console.WriteLine($"RDP Error: WTSVirtualChannelOpenEx() failed: {Marshal.GetLastWin32Error()}");
                throw new System.Exception($"Failed to open RDP virtual channel: {Marshal.GetLastWin32Error()}");

            }
            
            var remoteDriverVersion = QueryClientVersion();
            ClientMajorVersion = (uint) remoteDriverVersion.Major;
            ClientMinorVersion = (uint) remoteDriverVersion.Minor;
            ReceiveEvents(true);
        }

        /// <summary>
        /// Returns the bytes from one or more reads. A nonzero return with last error 234 reads
        /// again and appends. Error 997, or no error, stops after that read, and any other error
        /// throws Win32Exception. A zero return ends the loop at once. Returns null when no bytes
        /// were gathered, which ReadData takes to mean there is nothing more to read.
        /// </summary>
        private byte[] ReadAll(out int read, uint timeout = WtsApi32.INFINITE)
        {
            var readBuffer = new List<byte>();
            var buffer = new byte[WtsApi32.CHANNEL_PDU_LENGTH];
            read = 0;
            while (true)
            {
                var cont = WtsApi32.WTSVirtualChannelRead(dvcHandle, timeout, buffer, (uint) buffer.Length, out var readCount);
                var lastWin32Error = Marshal.GetLastWin32Error();
                // Only the first readCount bytes are valid, because the buffer is reused across
                // reads.
                readBuffer.AddRange(buffer.Take(readCount));
                read += readCount;
                if (cont == 0)
                    break; // Final chunk
                if (lastWin32Error != 0)
                {
                    switch (lastWin32Error)
                    {
                        case 234: // ERROR_MORE_DATA
                            continue; // Intermediate chunks
                        case 997: // ERROR_IO_PENDING
                            break;    // Empty chunks
                        default:
                            var ex = new Win32Exception(lastWin32Error);
                            throw ex;
                    }
                }

                break;
            }

            if (readBuffer.Count == 0)
                return null;
            return readBuffer.ToArray();
        }

        /// <summary>
        /// Reads the 8-byte frame header at the front of data: a 32-bit length and a 32-bit flag
        /// word, both decoded by BitConverter in the machine's byte order. Returns false with zeros
        /// when fewer than 8 bytes are present.
        /// </summary>
        private bool InspectHeader(ICollection<byte> data, out bool isLast, out uint packetLength)
        {
            isLast = false;
            packetLength = 0;

            if (data.Count < 8)
                return false;

            // DATA MESSAGE
            // typedef struct _CHANNEL_PDU_HEADER {
            //     UINT32 length; // includes the length of this header
            //     UINT32 flags;
            // } CHANNEL_PDU_HEADER;
            packetLength = BitConverter.ToUInt32(data.Take(4).ToArray(), 0);
            isLast = (BitConverter.ToUInt32(data.Take(8).ToArray(), 4) & WtsApi32.CHANNEL_FLAG_LAST) != 0;
            return true;
        }

        /// <summary>
        /// Returns one whole packet, or null if ReadAll yields nothing first. A frame is 8 header
        /// bytes followed by length payload bytes. Its payload is appended to currentPacket and the
        /// frame is dropped from recvBuf, and joining continues until a frame has the LAST flag.
        /// For example, frames of length 5 (not last) and 3 (last) need 13 and then 11 buffered
        /// bytes and give one 8-byte packet.
        /// </summary>
        private byte[] ReadData(out int read, uint timeout = WtsApi32.INFINITE)
        {
            byte[] rb = null;
            while (true)
            {
                if (recvBuf.Count() > 8 && InspectHeader(recvBuf, out var isLastFrame, out var length))
                {
                    // Compared as ulong so that length + 8 cannot wrap when length is near uint's
                    // maximum.
                    if ((ulong) length + 8 <= (ulong) recvBuf.Count)
                    {
                        // full packet
                        currentPacket.AddRange(recvBuf.Skip(8).Take((int) length));
                        recvBuf.RemoveRange(0, (int) length + 8);
                        if (!isLastFrame)
                            continue;
                        var result = currentPacket.ToArray();
                        read = currentPacket.Count;
                        currentPacket.Clear();
                        return result;
                    }
                }

                rb = ReadAll(out read, timeout);
                if (rb != null)
                    recvBuf.AddRange(rb);
                if (rb == null)
                    break;
            }

            return null;
        }

        /// <summary>
        /// Copies data, adds the 4-byte DVCHeader and writes everything in one call; written
        /// includes the header bytes.
        /// </summary>
        private void WriteData(byte pkgType, byte[] data, out int written)
        {
            var paddedData = new List<byte>(data);
            DVCHeader.Prepend(ref paddedData, pkgType);
            WtsApi32.WTSVirtualChannelWrite(dvcHandle, paddedData.ToArray(), paddedData.Count, out written);
        }

        /// <summary>
        /// Packs the entry assembly's major and minor version into the two 4-bit halves of one
        /// byte, so 1.2 becomes 0x12 and 17.3 becomes 0x13. The reply's first byte after its
        /// DVCHeader is unpacked the same way.
        /// </summary>
        private System.Version QueryClientVersion()
        {
            var callerVersion = System.Reflection.Assembly.GetEntryAssembly().GetName().Version;
            WriteData(DVCHeader.PROTO_QRY_VERSION, new byte[1] {(byte)(((callerVersion.Major & 0xf) << 4) | (callerVersion.Minor & 0xf))}, out var dummy);
            var response = ReadData(out dummy);
            if (response == null || response.Length <= DVCHeader.HEADER_SIZE)
                throw new System.Exception("Invalid version response from RDP client");
            return new System.Version((response[4] >> 4) & 0xf, response[4] & 0xf);
        }

        /// <summary>
        /// Sends 1 to turn events on or 0 to turn them off, then reads one packet as the reply and
        /// discards it.
        /// </summary>
        private void ReceiveEvents(bool state)
        {
           WriteData(DVCHeader.PROTO_QRY_EVENT, new byte[1] {(byte) (state ? 1 : 0)}, out var dummy);
           ReadData(out dummy);
        }

        /// <summary>
        /// The reply holds a count byte, then 6 bytes per device: id, class, and the vendor and
        /// product ids, each big-endian. For example, 01 03 04 12 34 56 78 gives device 3, class
        /// DR_1200, vendor 0x1234 and product 0x5678. A missing reply gives an empty list, and a
        /// truncated entry ends parsing.
        /// </summary>
        public List<DeviceData> GetConnectedDevices()
        {
            var result = new List<DeviceData>();
            WriteData(DVCHeader.PROTO_QRY_DEVICES, new byte[0], out var dummy);
            var response = ReadData(out dummy);
            // Events are on already, so one may come before the reply; it is kept for ReadEventcode.
            while (response != null && response.Length > 2 && response[2] != DVCHeader.PROTO_QRY_DEVICES)
            {
                pendingEvents.Enqueue(response);
                response = ReadData(out dummy);
            }
            var pos = DVCHeader.HEADER_SIZE;
            if (response == null || response.Length <= pos)
                return result;
            for (int i = response[pos++], deviceCount = 0; deviceCount < i; deviceCount++)
            {
                if (response.Length - pos < 6)
                    break;
                var devId = (uint) response[pos++];
                var devCls = response[pos++];
                var usbV = (ushort) ((response[pos++] << 8) | (response[pos++]));
                var usbP = (ushort) ((response[pos++] << 8) | (response[pos++]));
                result.Add(new DeviceData
                {
                    ID = devId,
                    DeviceClass = (Device.DeviceClass) devCls,
                    UsbVid = usbV,
                    UsbPid = usbP
                });
            }

            // Each listed device replaces any cached entry with the same id; cached devices absent
            // from the list stay.
            foreach (var device in result)
                deviceCache[device.ID] = device;
            return result;
        }

        /// <summary>
        /// Serves queued packets first, and otherwise waits up to 100 ms. Returns false when there
        /// is no packet, no opcode byte, an unknown opcode or too few bytes. Opcodes: 0 connect
        /// (id, class, vendor, product), 1 disconnect (id), 2 press and 3 release (id, 16-bit
        /// big-endian button code). For example, 02 07 00 05 is a press on device 7 with code 5.
        /// </summary>
        public bool ReadEventcode(out DeviceEvent eventDescr, bool verbose = false)
        {
            // Pump notify events from the driver
            //    Note that RDP Events are sent to the driver continously
            eventDescr = new DeviceEvent();
            var packetBuffer = pendingEvents.Count > 0 ? pendingEvents.Dequeue() : ReadData(out var dummy, timeout: 100);
            if (packetBuffer == null)
                return false;
            var pos  = DVCHeader.HEADER_SIZE;
            eventDescr.queuedEvents = 0; // RDP has no queue
            if (packetBuffer.Length <= pos)
                return false;
            switch (packetBuffer[pos++])
            {
                case 0: // connect
                    if (packetBuffer.Length - pos < 6)
                        return false;
                    eventDescr.type = DeviceEventType.Connect;
                    eventDescr.deviceId = packetBuffer[pos++];
                    eventDescr.deviceClass = (Device.DeviceClass) packetBuffer[pos++];
                    eventDescr.usbVendor = (ushort) ((packetBuffer[pos++] << 8) | packetBuffer[pos++]);
                    eventDescr.usbProduct = (ushort) ((packetBuffer[pos++] << 8) | packetBuffer[pos++]);
                    break;
                case 1: // disconnect
                    if (packetBuffer.Length - pos < 1)
                        return false;
                    eventDescr.type = DeviceEventType.Disconnect;
                    eventDescr.deviceId = packetBuffer[pos++];
                    break;
                case 2:
                    if (packetBuffer.Length - pos < 3)
                        return false;
                    eventDescr.type = DeviceEventType.ButtonEvent;
                    eventDescr.buttonEventValue = 1; // PRESSED
                    eventDescr.deviceId = packetBuffer[pos++];
                    eventDescr.buttonEventCode = (Button.Button) ((packetBuffer[pos++] << 8) | packetBuffer[pos++]);
                    break;
                case 3:
                    if (packetBuffer.Length - pos < 3)
                        return false;
                    eventDescr.type = DeviceEventType.ButtonEvent;
                    eventDescr.buttonEventValue = 0; // RELEASED
                    eventDescr.deviceId = packetBuffer[pos++];
                    eventDescr.buttonEventCode = (Button.Button) ((packetBuffer[pos++] << 8) | packetBuffer[pos++]);
                    break;
                default:
                    return false;
            }
            // check cache for device class and vendor and product ids
            if (eventDescr.type != DeviceEventType.Connect &&
                deviceCache.TryGetValue(eventDescr.deviceId, out var deviceData))
            {
                // Non-connect events with a cached id take only their zero fields from the cache.
                // Connect events, and events with an unknown id, store their own fields instead,
                // so an unknown device's first button event caches class 0.
                if (eventDescr.deviceClass == 0) eventDescr.deviceClass = deviceData.DeviceClass;
                if (eventDescr.usbVendor == 0) eventDescr.usbVendor = deviceData.UsbVid;
                if (eventDescr.usbProduct == 0) eventDescr.usbProduct = deviceData.UsbPid;
            }
            else
            {
                // newly added device -- cache it
                deviceCache[eventDescr.deviceId] = new DeviceData
                {
                    ID = eventDescr.deviceId,
                    DeviceClass = eventDescr.deviceClass,
                    UsbVid = (ushort) eventDescr.usbVendor,
                    UsbPid = (ushort) eventDescr.usbProduct
                };
            }

            // Because this runs after the cache step, a disconnect for an unknown id is cached and
            // then removed at once.
            if (eventDescr.type == DeviceEventType.Disconnect)
                deviceCache.Remove(eventDescr.deviceId);
            return true;
        }

        /// <summary>
        /// Checks only the session protocol and never uses the channel.
        /// </summary>
        public bool CheckAlive()
        {
            var termSession = TerminalSessionHelpers.DetermineRemoteMode();
            return termSession ==  RemoteMode.RDP;
        }
    }
}
