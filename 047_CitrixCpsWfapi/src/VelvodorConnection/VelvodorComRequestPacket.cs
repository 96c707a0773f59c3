namespace Citrix.Cps.Wfapi.VelvodorConnection
{
    using System;

    /// <summary>
    /// The structure indicating the request that sent from Agent to Client.
    /// </summary>
    public struct VelvodorComRequestPacket
    {
        /// <summary>
        /// Wire layout is 6 bytes: Signature at 0, PacketLength at 2 and Content at 4. Each is a
        /// ushort in BitConverter byte order, which is little-endian on x86 and x64.
        /// </summary>
        public ushort Signature;
        public ushort PacketLength;
        public ushort Content;

        /// <summary>
        /// Get instance by given bytes array.
        /// </summary>
        /// <param name="data">Bytes array.</param>
        /// <param name="offset">The start offset of the buffer.</param>
        /// <returns>Instance of this pseudo struct.</returns>
        public static VelvodorComRequestPacket FromByteArray(byte[] data, int offset = 0)
        {
            VelvodorComRequestPacket result = new VelvodorComRequestPacket();
            result.InitByByteArray(data, offset);

            return result;
        }

        /// <summary>
        /// Convert object to bytes array.
        /// </summary>
        /// <returns>Binary data.</returns>
        public byte[] ToByteArray()
        {
            byte[] result = new byte[6];

            byte[] packed = BitConverter.GetBytes(Signature);
            result[0] = packed[0];
            result[1] = packed[1];

            packed = BitConverter.GetBytes(PacketLength);
            result[2] = packed[0];
            result[3] = packed[1];

            packed = BitConverter.GetBytes(Content);
            result[4] = packed[0];
            result[5] = packed[1];

            return result;
        }

        /// <summary>
        /// Get data from bytes array.
        /// </summary>
        /// <param name="data">Binary data.</param>
        /// <param name="startIndex">The start position offset of this structure in buffer.</param>
        public void InitByByteArray(byte[] data, int startIndex)
        {
            // Needs at least startIndex + 6 bytes. BitConverter throws on a null or shorter array,
            // and any fields read before that point stay assigned.
            Signature = BitConverter.ToUInt16(data, startIndex + 0);
            PacketLength = BitConverter.ToUInt16(data, startIndex + 2);
            Content = BitConverter.ToUInt16(data, startIndex + 4);
        }
    }
}
