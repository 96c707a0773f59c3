/*
 * Asks a media pin for its details: QueryPinInfo fills a _PinInfo, and QueryDirection reports
 * whether the pin takes input or gives output.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DShowNet
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("56A86891-0AD4-11CE-B03A-0020AF0BA770")]
    [TypeIdentifier]
    public interface IPin
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void QueryPinInfo(out _PinInfo pInfo);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void QueryDirection(out _PinDirection pPinDir);
    }
}
