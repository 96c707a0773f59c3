/*
 * Maps the COM pin enumerator so a filter's pins can be walked.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DShowNet
{
    [ComImport]
    [Guid("56A86892-0AD4-11CE-B03A-0020AF0BA770")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeIdentifier]
    public interface IEnumPins
    {

        /// <summary>
        /// With one out slot, each call should request one pin; pcFetched reports how many pins
        /// were returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Next([In] uint cPins, [MarshalAs(UnmanagedType.Interface)] out IPin ppPins, out uint pcFetched);
    }
}
