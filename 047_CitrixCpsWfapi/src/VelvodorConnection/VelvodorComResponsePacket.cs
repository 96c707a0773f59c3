/*
 * Packs a 15-byte response record to and from a byte array, with each field at a fixed offset and
 * multi-byte fields in host byte order through BitConverter. FromByteArray creates a zeroed struct
 * and fills it with InitByByteArray. ToByteArray writes the same offsets, so its output fed back
 * at startIndex 0 gives equal field values.
 */
namespace Citrix.Cps.Wfapi.VelvodorConnection
{
    using System;

    /// <summary>
    /// Structure of response data that return to Server.
    /// </summary>
    public struct VelvodorComResponsePacket
    {
        /// <summary>
        /// 15 bytes: five 2-byte fields at 0-9, the 4-byte Content at 10-13 and the Queued byte at
        /// 14, packed with no gaps.
        /// </summary>
        public const int PACKET_SIZE = 15;
        public ushort Signature;
        public ushort PacketLength;
        public ushort DeviceID;
        public ushort UsbVendor;
        public ushort UsbProduct;
        public uint Content;
        public byte Queued;

        /// <summary>
        /// Get instance from bytes array.
        /// </summary>
        /// <param name="data">Bytes array.</param>
        /// <param name="offset">The start offset of the buffer.</param>
        /// <returns>Instance of this pseudo struct.</returns>
        public static VelvodorComResponsePacket FromByteArray(byte[] data, int offset = 0)
        {
            VelvodorComResponsePacket result = new VelvodorComResponsePacket();
            result.InitByByteArray(data, offset);

            return result;
        }

        public byte[] ToByteArray()
        {
            byte[] result = new byte[PACKET_SIZE];

            byte[] packed = BitConverter.GetBytes(Signature);
            result[0] = packed[0];
            result[1] = packed[1];

            packed = BitConverter.GetBytes(PacketLength);
            result[2] = packed[0];
            result[3] = packed[1];

            packed = BitConverter.GetBytes(DeviceID);
            result[4] = packed[0];
            result[5] = packed[1];

            packed = BitConverter.GetBytes(UsbVendor);
            result[6] = packed[0];
            result[7] = packed[1];

            packed = BitConverter.GetBytes(UsbProduct);
            result[8] = packed[0];
            result[9] = packed[1];

            packed = BitConverter.GetBytes(Content);
            result[10] = packed[0];
            result[11] = packed[1];
            result[12] = packed[2];
            result[13] = packed[3];

            result[14] = Queued;

            return result;
        }

        public void InitByByteArray(byte[] data, int startIndex)
        {
            // There is no length check here. A buffer shorter than startIndex + 15 throws from
            // BitConverter or from the array index, possibly after earlier fields are already set.
            // For example, startIndex 2 needs at least 17 bytes.
            Signature = BitConverter.ToUInt16(data, startIndex + 0);
            PacketLength = BitConverter.ToUInt16(data, startIndex + 2);
            DeviceID = BitConverter.ToUInt16(data, startIndex + 4);
            UsbVendor = BitConverter.ToUInt16(data, startIndex + 6);
            UsbProduct = BitConverter.ToUInt16(data, startIndex + 8);
            Content = BitConverter.ToUInt32(data, startIndex + 10);
            Queued = data[startIndex + 14];
        }
    }
}
