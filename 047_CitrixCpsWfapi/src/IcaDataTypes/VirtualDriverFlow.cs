/*
 * Models an 8-byte virtual driver flow block and the 48-byte virtual driver client-to-host record
 * that embeds it; each can be read from and written to a byte array. VirtualDriverFlowUnion
 * overlays three 4-byte variants and a raw uint at offset 0, and all of its byte conversion goes
 * through that raw uint. VirtualDriverFlow reads the quota, the type and two padding bytes, then
 * hands offset 4 to the union. VirtualDriverClientToHost chains a 36-byte ModuleClientToHost
 * header, a 4-byte channel mask at 36 and the flow at 40. Equality is field by field throughout,
 * with the union compared through its Delay view.
 */
namespace Citrix.Cps.Wfapi.IcaDataTypes
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Flow union - Acknowledgment
    /// </summary>
    [CLSCompliant(false)]
    public struct VirtualDriverFlowAck
    {
        /// <summary>
        /// Maximum Window Size
        /// </summary>
        private ushort MaximumWindowSize;

        /// <summary>
        /// Window Size
        /// </summary>
        private ushort WindowSize;

        public override bool Equals(object obj)
        {
            VirtualDriverFlowAck ack;
            if (obj == null)
            {
                return false;
            }

            // The is test guards the unboxing cast, which would throw InvalidCastException for any
            // other boxed type.
            if (obj is VirtualDriverFlowAck)
            {
                ack = (VirtualDriverFlowAck)obj;
            }
            else
            {
                return false;
            }

            return (this.MaximumWindowSize == ack.MaximumWindowSize) && (this.WindowSize == ack.WindowSize);
        }

        public override int GetHashCode()
        {
            // A ushort hashes to its own value, so this packs both fields into one int without
            // loss: MaximumWindowSize 0x0010 and WindowSize 0x0020 give 0x00100020.
            return (this.MaximumWindowSize.GetHashCode() << 16) | this.WindowSize.GetHashCode();
        }

        public static bool operator ==(VirtualDriverFlowAck left, VirtualDriverFlowAck right)
        {
            // Compares the same two fields as Equals, so == and Equals always agree.
            return (left.MaximumWindowSize == right.MaximumWindowSize) && (left.WindowSize == right.WindowSize);
        }

        public static bool operator !=(VirtualDriverFlowAck left, VirtualDriverFlowAck right)
        {
            return !(left == right);
        }
    }

    /// <summary>
    /// Flow union - Delay
    /// </summary>
    [CLSCompliant(false)]
    public struct VirtualDriverFlowDelay
    {
        /// <summary>
        /// Delay Time
        /// </summary>
        private uint DelayTime;

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (obj is VirtualDriverFlowDelay)
            {
                // Delay is a single uint, so both equality and hashing reduce to that one value.
                return this.DelayTime == ((VirtualDriverFlowDelay)obj).DelayTime;
            }
            else
            {
                return false;
            }
        }

        public override int GetHashCode()
        {
            // uint.GetHashCode returns the same 32 bits as an int.
            return this.DelayTime.GetHashCode();
        }

        public static bool operator ==(VirtualDriverFlowDelay left, VirtualDriverFlowDelay right)
        {
            return left.DelayTime == right.DelayTime;
        }

        public static bool operator !=(VirtualDriverFlowDelay left, VirtualDriverFlowDelay right)
        {
            // Written directly instead of negating ==, and it gives the same result.
            return left.DelayTime != right.DelayTime;
        }
    }

    /// <summary>
    /// Flow union - Client Data Mode
    /// </summary>
    [CLSCompliant(false)]
    public struct VirtualDriverFlowCdm
    {
        /// <summary>
        /// Maximum Window Size
        /// </summary>
        private ushort MaximumWindowSize;

        /// <summary>
        /// Maximum Byte Count
        /// </summary>
        private ushort MaximumByteCount;

        public override bool Equals(object obj)
        {
            VirtualDriverFlowCdm cdm;
            if (obj == null)
            {
                return false;
            }

            if (obj is VirtualDriverFlowCdm)
            {
                cdm = (VirtualDriverFlowCdm)obj;
            }
            else
            {
                return false;
            }

            return (this.MaximumByteCount == cdm.MaximumByteCount) &&
                (this.MaximumWindowSize == cdm.MaximumWindowSize);
        }

        public override int GetHashCode()
        {
            // Uses the same packing as Ack, but MaximumByteCount takes the high half:
            // MaximumByteCount 0x0100 and MaximumWindowSize 0x0008 hash to 0x01000008.
            return (this.MaximumByteCount.GetHashCode() << 16) | this.MaximumWindowSize.GetHashCode();
        }

        public static bool operator ==(VirtualDriverFlowCdm left, VirtualDriverFlowCdm right)
        {
            return (left.MaximumByteCount == right.MaximumByteCount) && (left.MaximumWindowSize == right.MaximumWindowSize);
        }

        public static bool operator !=(VirtualDriverFlowCdm left, VirtualDriverFlowCdm right)
        {
            // This is the De Morgan complement of ==, so exactly one of the two operators returns
            // true for any pair.
            return (left.MaximumWindowSize != right.MaximumWindowSize) || (left.MaximumByteCount != right.MaximumByteCount);
        }
    }

    /// <summary>
    /// Flow union
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct VirtualDriverFlowUnion
    {
        /// <summary>
        /// Ack
        /// </summary>
        [FieldOffset(0)]
        private VirtualDriverFlowAck Ack;

        /// <summary>
        /// Delay
        /// </summary>
        [FieldOffset(0)]
        private VirtualDriverFlowDelay Delay;

        /// <summary>
        /// Cdm
        /// </summary>
        [FieldOffset(0)]
        private VirtualDriverFlowCdm Cdm;

        /// <summary>
        /// Dummy
        /// </summary>
        [FieldOffset(0)]
        private uint Dummy;

        public override bool Equals(object obj)
        {
            VirtualDriverFlowUnion union;
            if (obj == null)
            {
                return false;
            }

            if (obj is VirtualDriverFlowUnion)
            {
                union = (VirtualDriverFlowUnion)obj;
            }
            else
            {
                return false;
            }

            // Delay is a uint that spans all four bytes of the union, so comparing it compares the
            // whole overlay, whichever variant was written. For example, two unions holding the
            // same Ack bytes compare equal through Delay.
            return this.Delay.Equals(union.Delay);
        }

        public override int GetHashCode()
        {
            // Hashes the same 4-byte view that Equals compares, which keeps hashing consistent
            // with equality.
            return this.Delay.GetHashCode();
        }

        public static bool operator ==(VirtualDriverFlowUnion left, VirtualDriverFlowUnion right)
        {
            return left.Delay.Equals(right.Delay);
        }

        public static bool operator !=(VirtualDriverFlowUnion left, VirtualDriverFlowUnion right)
        {
            return !left.Delay.Equals(right.Delay);
        }

        public void InitByByteArray(byte[] data, int startIndex)
        {
            // Unlike the other readers, this one ignores a null or short buffer instead of
            // throwing, which leaves Dummy and every overlaid view as they were. With startIndex
            // 4, a length of at least 8 is needed.
            if ((data != null) && (data.Length >= startIndex + 4))
            {
                // Writing the raw uint fills Ack, Delay and Cdm at once, because all of them share
                // offset 0.
                this.Dummy = BitConverter.ToUInt32(data, startIndex);
            }
        }

        public byte[] ToByteArray()
        {
            // Always returns 4 bytes in host byte order; VirtualDriverFlow copies these into its
            // bytes 4-7.
            return BitConverter.GetBytes(Dummy);
        }
    }

    /// <summary>
    /// Flow structure
    /// </summary>
    public unsafe struct VirtualDriverFlow
    {
        /// <summary>
        /// Bandwidth Quota
        /// </summary>
        private byte BandwidthQuota;

        /// <summary>
        /// Flow Type
        /// </summary>
        private byte FlowType;

        /// <summary>
        /// Padding
        /// </summary>
        private fixed byte Padding[2];

        /// <summary>
        /// Flow Union
        /// </summary>
        private VirtualDriverFlowUnion Flow;

        public override bool Equals(object obj)
        {
            VirtualDriverFlow flow;
            if (obj == null)
            {
                return false;
            }

            if (obj is VirtualDriverFlow)
            {
                flow = (VirtualDriverFlow)obj;
            }
            else
            {
                return false;
            }

            // Padding takes no part in equality, so two flows that differ only in their padding
            // bytes compare equal.
            return (this.BandwidthQuota == flow.BandwidthQuota) &&
                (this.FlowType == flow.FlowType) && this.Flow.Equals(flow.Flow);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static bool operator ==(VirtualDriverFlow left, VirtualDriverFlow right)
        {
            // The union is compared with its own == operator, which looks at the Delay view.
            return (left.BandwidthQuota == right.BandwidthQuota) &&
                (left.Flow == right.Flow) && (left.FlowType == right.FlowType);
        }

        public static bool operator !=(VirtualDriverFlow left, VirtualDriverFlow right)
        {
            return (left.BandwidthQuota != right.BandwidthQuota) ||
                (left.FlowType != right.FlowType) || (left.Flow != right.Flow);
        }

        public unsafe void InitByByteArray(byte[] data, int startIndex)
        {
            // Needs 8 bytes from startIndex. Because this check already covers bytes 4-7, the
            // union's own silent length check always passes when it is called from here.
            if ((data == null) || (data.Length < 8 + startIndex))
            {
                throw new ArgumentException("data");
            }

            this.BandwidthQuota = data[0 + startIndex];
            this.FlowType = data[1 + startIndex];

            // Padding is kept so that ToByteArray can return the bytes exactly as they were read.
            fixed (void* p = this.Padding)
            {
                ((byte*)p)[0] = data[2 + startIndex];
                ((byte*)p)[1] = data[3 + startIndex];
            }

            // The union starts 4 bytes in, after the quota, the type and the padding.
            this.Flow.InitByByteArray(data, 4 + startIndex);
        }

        public unsafe byte[] ToByteArray()
        {
            byte[] result = new byte[8];

            result[0] = this.BandwidthQuota;
            result[1] = this.FlowType;
            fixed (void* p = this.Padding)
            {
                result[2] = ((byte*)p)[0];
                result[3] = ((byte*)p)[1];
            }

            // Copies the union's 4 bytes into positions 4-7, the offset InitByByteArray reads them
            // from.
            byte[] temp = this.Flow.ToByteArray();
            result[4] = temp[0];
            result[5] = temp[1];
            result[6] = temp[2];
            result[7] = temp[3];

            return result;
        }
    }

    /// <summary>
    /// 2 bytes Align
    /// </summary>
    public struct VirtualDriverClientToHost
    {
        /// <summary>
        /// Occupies bytes 0-35 of the 48-byte layout.
        /// </summary>
        private ModuleClientToHost Header;

        /// <summary>
        /// Occupies bytes 36-39, read and written with BitConverter in host byte order.
        /// </summary>
        private uint ChannelMask;

        /// <summary>
        /// Occupies bytes 40-47; its own reader throws if the buffer is shorter than startIndex +
        /// 48.
        /// </summary>
        private VirtualDriverFlow Flow;

        public override bool Equals(object obj)
        {
            VirtualDriverClientToHost virtualDriverClientToHost;
            if (obj == null)
            {
                return false;
            }

            if (obj is VirtualDriverClientToHost)
            {
                virtualDriverClientToHost = (VirtualDriverClientToHost)obj;
            }
            else
            {
                return false;
            }

            // Flow and Header are compared with their == operators, so the flow's padding bytes
            // take no part.
            return (this.ChannelMask == virtualDriverClientToHost.ChannelMask) &&
                (this.Flow == virtualDriverClientToHost.Flow) && (this.Header == virtualDriverClientToHost.Header);
        }

        public override int GetHashCode()
        {
            return this.ChannelMask.GetHashCode() ^ this.Flow.GetHashCode() ^ this.Header.GetHashCode();
        }

        public static bool operator ==(VirtualDriverClientToHost left, VirtualDriverClientToHost right)
        {
            return (left.Header == right.Header) && (left.Flow == right.Flow) && (left.ChannelMask == right.ChannelMask);
        }

        public static bool operator !=(VirtualDriverClientToHost left, VirtualDriverClientToHost right)
        {
            return (left.Header != right.Header) || (left.Flow != right.Flow) || (left.ChannelMask != right.ChannelMask);
        }

        public static VirtualDriverClientToHost FromByteArray(byte[] data, int offset = 0)
        {
            VirtualDriverClientToHost result = new VirtualDriverClientToHost();
            // Exceptions from the part readers propagate unchanged out of this call.
            result.InitByByteArray(data, offset);

            return result;
        }

        public void InitByByteArray(byte[] data, int startIndex)
        {
            // There is no length check of its own. A buffer shorter than startIndex + 36 fails in
            // the header reader before anything is set. A buffer long enough for the header but
            // short of startIndex + 48 throws only after Header, and possibly ChannelMask, have
            // been filled.
            this.Header.InitByByteArray(data, startIndex + 0);
            this.ChannelMask = BitConverter.ToUInt32(data, startIndex + 36);
            this.Flow.InitByByteArray(data, startIndex + 40);
        }

        public byte[] ToByteArray()
        {
            // 48 bytes is the 36-byte header, the 4-byte mask and the 8-byte flow. Each part is
            // copied to the offset InitByByteArray reads it from, so the output round-trips.
            byte[] result = new byte[48];

            byte[] part = this.Header.ToByteArray();
            for (int i = 0; i < 36; i++)
            {
                result[i] = part[i];
            }

            part = BitConverter.GetBytes(this.ChannelMask);
            for (int i = 0; i < 4; i++)
            {
                result[i + 36] = part[i];
            }

            part = this.Flow.ToByteArray();
            for (int i = 0; i < 8; i++)
            {
                result[i + 40] = part[i];
            }

            return result;
        }
    }
}
