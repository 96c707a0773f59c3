using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DShowNet
{
    /// <summary>
    /// A DirectShow filter: the members of IPersist and IMediaFilter come first, as in the native
    /// vtable, then EnumPins, through which the player finds the pins it connects.
    /// </summary>
    [ComImport]
    [Guid("56A86895-0AD4-11CE-B03A-0020AF0BA770")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeIdentifier]
    public interface IBaseFilter
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetClassID(out Guid pClassID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Stop();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Pause();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Run([In] long tStart);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetState([In] int dwMilliSecsTimeout, out int filtState);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetSyncSource([MarshalAs(UnmanagedType.Interface), In] IReferenceClock pClock);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetSyncSource([MarshalAs(UnmanagedType.Interface)] out IReferenceClock pClock);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void EnumPins([MarshalAs(UnmanagedType.Interface)] out IEnumPins ppEnum);
    }
}
