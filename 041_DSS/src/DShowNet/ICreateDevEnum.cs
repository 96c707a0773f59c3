using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DShowNet
{
    /// <summary>
    /// The system device enumerator: the monikers of the devices of one category (such as the
    /// audio renderers).
    /// </summary>
    [ComImport]
    [Guid("29840822-5B84-11D0-BD3B-00A0C911CE86")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeIdentifier]
    public interface ICreateDevEnum
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CreateClassEnumerator([In] ref Guid pType, [MarshalAs(UnmanagedType.Interface)] out IEnumMoniker ppEnumMoniker, [In] int dwFlags);
    }
}
