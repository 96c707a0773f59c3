/*
 * Maps a fixed 36-byte client-to-host module record to and from a byte array, and gives it value
 * equality. InitByByteArray reads each field at a fixed offset from startIndex. ToByteArray writes
 * the same offsets back, so the two methods round-trip a record. Multi-byte fields go through
 * BitConverter and so follow the host's byte order. The == operator and GetHashCode both cover the
 * scalar fields and both fixed name buffers, so records that compare equal also hash equal.
 */
namespace Citrix.Cps.Wfapi.IcaDataTypes
{
    using System;

    /// <summary>
    /// Module Type
    /// </summary>
    public enum ModuleType
    {
        /// <summary>
        /// Members take the implicit values 0 through 9 in declaration order, so reordering them
        /// changes each member's numeric value.
        /// </summary>
        UserInterface,
        UserInterfaceExt,
        WinstationDriver,
        VirtualDriver,
        ProtocolDriver,
        TransportDriver,
        NameResolver,
        NameEnumerator,
        Scripting,
        SubDriver,
    }

    /// <summary>
    /// ModuleClientToHost structure
    /// </summary>
    public unsafe partial struct ModuleClientToHost
    {
        /// <summary>
        /// Byte Count
        /// </summary>
        private ushort ByteCount;

        /// <summary>
        /// Module Count
        /// </summary>
        private byte ModuleCount;

        /// <summary>
        /// Module Type
        /// </summary>
        private byte ModuleType;

        /// <summary>
        /// Version Lowest
        /// </summary>
        private byte VersionLowest;

        /// <summary>
        /// Version Highest
        /// </summary>
        private byte VersionHighest;

        /// <summary>
        /// Module Name
        /// </summary>
        private fixed byte ModuleName[13];

        /// <summary>
        /// Host Module Name
        /// </summary>
        private fixed byte HostModuleName[9];

        /// <summary>
        /// Module Date
        /// </summary>
        private ushort ModuleDate;

        /// <summary>
        /// Module Time
        /// </summary>
        private ushort ModuleTime;

        /// <summary>
        /// Module Size
        /// </summary>
        private uint ModuleSize;

        public override int GetHashCode()
        {
            // Sums the scalar fields into a uint, which wraps on overflow in the default unchecked
            // context. ModuleCount is left out, which only lets more records share a hash; equal
            // records still hash equal.
            uint hash = ModuleSize + ModuleTime + ModuleDate + ByteCount + (uint)ModuleType +
                VersionHighest + VersionLowest;

            // Each name byte is added in, so two names whose bytes are permutations of each other
            // contribute the same amount.
            fixed (void* p = ModuleName)
            {
                for (int i = 0; i < 13; i++)
                {
                    hash += ((byte*)p)[i];
                }
            }

            fixed (void* p = HostModuleName)
            {
                for (int i = 0; i < 9; i++)
                {
                    hash += ((byte*)p)[i];
                }
            }

            // uint.GetHashCode reinterprets the 32 bits as an int, so a sum above int.MaxValue
            // comes back negative.
            return hash.GetHashCode();
        }

        public static bool operator ==(ModuleClientToHost left, ModuleClientToHost right)
        {
            // Every field, the two names byte by byte.
            for (int i = 0; i < 13; i++)
            {
                // The parameters are by-value copies held in locals, so their fixed buffers can be
                // indexed without a fixed statement.
                if (left.ModuleName[i] != right.ModuleName[i])
                {
                    return false;
                }
            }

            for (int i = 0; i < 9; i++)
            {
                if (left.HostModuleName[i] != right.HostModuleName[i])
                {
                    return false;
                }
            }

            // This line is reached only after all 22 name bytes have matched; the first differing
            // name byte returns false before any scalar is checked.
            return (left.ByteCount == right.ByteCount) && (left.ModuleCount == right.ModuleCount) &&
                (left.ModuleType == right.ModuleType) && (left.VersionLowest == right.VersionLowest) &&
                (left.VersionHighest == right.VersionHighest) && (left.ModuleDate == right.ModuleDate) &&
                (left.ModuleTime == right.ModuleTime) && (left.ModuleSize == right.ModuleSize);
        }

        public static bool operator !=(ModuleClientToHost left, ModuleClientToHost right)
        {
            return !(left == right);
        }

        public unsafe void InitByByteArray(byte[] data, int startIndex)
        {
            // Needs 36 bytes from startIndex, so startIndex 4 requires a length of at least 40.
            // The check runs before any field is written, so a rejected buffer leaves the struct
            // unchanged.
            if ((data == null) || (data.Length < 36 + startIndex))
            {
                throw new ArgumentException("data");
            }

            // ByteCount is read from bytes 0-1 and the four single-byte fields from bytes 2-5.
            // ModuleName is read from bytes 6-18 and HostModuleName from bytes 19-27. Date, time
            // and size follow at 28-29, 30-31 and 32-35.
            this.ByteCount = BitConverter.ToUInt16(data, 0 + startIndex);
            this.ModuleCount = data[2 + startIndex];
            this.ModuleType = data[3 + startIndex];
            this.VersionLowest = data[4 + startIndex];
            this.VersionHighest = data[5 + startIndex];

            fixed (void* p = this.ModuleName)
            {
                for (int i = 0; i < 13; i++)
                {
                    ((byte*)p)[i] = data[6 + i + startIndex];
                }
            }

            fixed (void* p = this.HostModuleName)
            {
                for (int i = 0; i < 9; i++)
                {
                    ((byte*)p)[i] = data[19 + i + startIndex];
                }
            }

            this.ModuleDate = BitConverter.ToUInt16(data, 28 + startIndex);
            this.ModuleTime = BitConverter.ToUInt16(data, 30 + startIndex);
            this.ModuleSize = BitConverter.ToUInt32(data, 32 + startIndex);
        }

        public unsafe byte[] ToByteArray()
        {
            // The result is always 36 bytes in the layout InitByByteArray reads, so feeding it
            // back with startIndex 0 restores an equal struct.
            byte[] result = new byte[36];

            byte[] packed = BitConverter.GetBytes(this.ByteCount);
            result[0] = packed[0];
            result[1] = packed[1];

            result[2] = this.ModuleCount;
            result[3] = this.ModuleType;
            result[4] = this.VersionLowest;
            result[5] = this.VersionHighest;

            fixed (void* p = this.ModuleName)
            {
                for (int i = 0; i < 13; i++)
                {
                    result[6 + i] = ((byte*)p)[i];
                }
            }

            fixed (void* p = this.HostModuleName)
            {
                for (int i = 0; i < 9; i++)
                {
                    result[19 + i] = ((byte*)p)[i];
                }
            }

            packed = BitConverter.GetBytes(this.ModuleDate);
            result[28] = packed[0];
            result[29] = packed[1];

            packed = BitConverter.GetBytes(this.ModuleTime);
            result[30] = packed[0];
            result[31] = packed[1];

            packed = BitConverter.GetBytes(this.ModuleSize);
            result[32] = packed[0];
            result[33] = packed[1];
            result[34] = packed[2];
            result[35] = packed[3];

            return result;
        }
    }
}
