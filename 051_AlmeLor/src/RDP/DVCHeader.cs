/*
 * Frames channel payloads with a 4-byte header: the total length including the header
 * (big-endian), a packet type, and a reserved byte. Prepend writes the header in front of the
 * list, and Extract reads it and strips it.
 */
using System.Collections.Generic;
namespace AlmeLor.RDP
{
    struct DVCHeader
    {
        public const byte PROTO_QRY_VERSION = 0;
        public const byte PROTO_QRY_DEVICES = 1;
        public const byte PROTO_QRY_EVENT = 2;

        public const int HEADER_SIZE = 4;

        public ushort PacketSize { get; set; }
        public byte PacketType { get; set; }
        public byte Reserved { get; set; }

        public static void Prepend(ref List<byte> data, byte type)
        {
            // Length counts the four header bytes, so a 1-byte payload is framed as 00 05 type 00.
            var length = data.Count + HEADER_SIZE;
            data.Insert(0, (byte)(length >> 8));
            data.Insert(1, (byte)(length & 0xff));
            data.Insert(2, type);
            data.Insert(3, 0);
        }

        /// <summary>
        /// The list must hold at least four bytes, or the indexer throws.
        /// </summary>
        public static DVCHeader Extract(ref List<byte> data)
        {
            var payloadLength = (ushort)((data[0] << 8) | data[1]);
            var payloadType = data[2];
            var reserved = data[3];
            data.RemoveRange(0, HEADER_SIZE);
            return new DVCHeader
            {
                PacketSize = payloadLength,
                PacketType = payloadType,
                Reserved = reserved
            };
        }
    }
}
