/*
 * Static helpers that split and join 16- and 32-bit words the way the Win32 LOWORD, HIWORD and
 * MAKEWORD macros do, and that read or change one bit of a 64-bit value. Bit positions count from
 * 0 at the least significant bit. Positions above 63 are refused.
 */
namespace DSS.UtilityLib
{
    public class BitMacro
    {
        static public ushort LoWord( uint value )
        {
            return (ushort)(value & 0xFFFF);
        }

        static public ushort HiWord( uint value )
        {
            return (ushort)((value & 0xFFFF0000) >> 16);
        }

        static public byte LoByte( ushort value )
        {
            return (byte)(value & 0xFF);
        }

        static public byte HiByte( ushort value )
        {
            return (byte)((value & 0xFF00) >> 8);
        }

        static public uint MakeDWord( ushort low, ushort high )
        {
            // For example, low 0x1234 and high 0xABCD give 0xABCD1234. MakeWord combines bytes the
            // same way, so low 0x34 and high 0x12 give 0x1234.
            return (uint)((high << 16) | low);
        }

        static public ushort MakeWord( byte low, byte high )
        {
            return (ushort)((high << 8) | low);
        }

        static public bool CheckBit( ulong value, int bitpos )
        {
            // A position above 63 returns false without looking at the value. A negative position
            // skips the loop, so bit 0 is tested.
            if ( bitpos > 63 )
            {
                return false;
            }

            // The mask is 1 shifted left bitpos times; for example, bitpos 3 gives 8.
            ulong mask = 1;
            bool result = false;

            for ( ushort i = 0; i < bitpos; i++ )
            {
                mask <<= 1;
            }

            if ( (value & mask) > 0 )
            {
                result = true;
            }

            return result;
        }

        static public bool SetBit( ref ulong value, int bitpos, bool flag )
        {
            // Returns false and leaves value unchanged for positions above 63, and true after
            // setting or clearing the bit. As in CheckBit, a negative position acts on bit 0.
            if ( bitpos > 63 )
            {
                return false;
            }

            ulong mask = 1;

            for ( ushort i = 0; i < bitpos; i++ )
            {
                mask <<= 1;
            }

            if ( flag )
            {
                // true . bit on
                value = value | mask;
            }
            else
            {
                // false . bit off
                value = value & ~mask;
            }

            return true;
        }
    }
}
