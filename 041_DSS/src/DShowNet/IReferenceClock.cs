/*
 * Reads the current time of a media reference clock as a 64-bit value through GetTime.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DShowNet
{
    [ComImport]
    [Guid("56A86897-0AD4-11CE-B03A-0020AF0BA770")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeIdentifier]
    public interface IReferenceClock
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetTime(out long pTime);
    }
}
