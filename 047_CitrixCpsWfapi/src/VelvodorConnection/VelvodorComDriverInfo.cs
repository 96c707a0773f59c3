namespace Citrix.Cps.Wfapi.VelvodorConnection
{
    using System;
    using Citrix.Cps.Wfapi.IcaDataTypes;

    /// <summary>
    /// Driver info.
    /// </summary>
    public struct VelvodorComDriverInfo
    {
        /// <summary>
        /// Virtual driver common header.
        /// </summary>
        public VirtualDriverClientToHost Header;

        /// <summary>
        /// Driver's maximum data size that server end may accept.
        /// </summary>
        public ushort MaximumDataSize;

        /// <summary>
        /// Version of the client end.
        /// </summary>
        public ushort VelvodorClientVersion;

        /// <summary>
        /// Get instance from bytes array.
        /// </summary>
        /// <param name="data">Bytes array.</param>
        /// <param name="offset">The start offset of the buffer.</param>
        /// <returns>Instance of this pseudo struct.</returns>
        public static VelvodorComDriverInfo FromByteArray(byte[] data, int offset = 0)
        {
            VelvodorComDriverInfo result = new VelvodorComDriverInfo();
            result.InitByByteArray(data, offset);

            return result;
        }

        /// <summary>
        /// Convert object to bytes array.
        /// </summary>
        /// <returns>Bytes array.</returns>
        public byte[] ToByteArray()
        {
            // 52 is the 48-byte VirtualDriverClientToHost header, then MaximumDataSize at 48 and
            // VelvodorClientVersion at 50.
            byte[] result = new byte[52];

            byte[] packed = Header.ToByteArray();

            // Header.ToByteArray always returns exactly 48 bytes, so the whole header is copied.
            for (int i = 0; i < 48; i++)
            {
                result[i] = packed[i];
            }

            packed = BitConverter.GetBytes(MaximumDataSize);

            result[48] = packed[0];
            result[49] = packed[1];

            packed = BitConverter.GetBytes(VelvodorClientVersion);

            result[50] = packed[0];
            result[51] = packed[1];

            return result;
        }

        /// <summary>
        /// Get data from bytes array.
        /// </summary>
        /// <param name="data">Binary data.</param>
        /// <param name="startIndex">The start position offset of this structure in buffer.</param>
        public void InitByByteArray(byte[] data, int startIndex)
        {
            // The header parse throws ArgumentException when fewer than startIndex + 36 bytes
            // exist. The two trailing ushorts need startIndex + 52.
            Header.InitByByteArray(data, startIndex);
            MaximumDataSize = BitConverter.ToUInt16(data, startIndex + 48);
            VelvodorClientVersion = BitConverter.ToUInt16(data, startIndex + 50);
        }
    }
}
