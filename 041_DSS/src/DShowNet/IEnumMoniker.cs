/*
 * Maps the COM moniker enumerator for walking monikers one batch at a time.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DShowNet
{
    [ComImport]
    [Guid("00000102-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeIdentifier]
    public interface IEnumMoniker
    {
        /// <summary>
        /// Since rgelt is a single out slot, ask for one moniker per call and read pceltFetched to
        /// see whether one came back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoteNext([In] uint celt, [MarshalAs(UnmanagedType.Interface)] out IMoniker rgelt, out uint pceltFetched);
    }
}
