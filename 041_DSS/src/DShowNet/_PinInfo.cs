/*
 * Mirrors the native pin-information record with 4-byte packing. It holds the filter reference,
 * the pin direction and a fixed 128-element UTF-16 name buffer.
 */
using System.Runtime.InteropServices;

namespace DShowNet
{
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    [TypeIdentifier("70520142-a4b7-4089-a520-894059475c0e", "DShowNet._PinInfo")]
    public struct _PinInfo
    {
        [MarshalAs(UnmanagedType.Interface)]
        public IBaseFilter pFilter;

        public _PinDirection dir;

        [MarshalAs(UnmanagedType.ByValArray, ArraySubType = (UnmanagedType)80, SizeConst = 128)]
        public ushort[] achName;
    }
}
