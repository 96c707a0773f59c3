/*
 * Declares the COM moniker calls that resolve a moniker into a live object or its storage; it
 * extends IPersistStream. The alias selects the framework's ComTypes IBindCtx for the bind-context
 * arguments.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using IBindCtx = System.Runtime.InteropServices.ComTypes.IBindCtx;

namespace DShowNet
{
    [ComImport]
    [Guid("0000000F-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeIdentifier]
    public interface IMoniker : IPersistStream
    {
        /// <summary>
        /// The bound object comes back as an untyped IUnknown that exposes the interface named by
        /// riidResult, so the caller casts it to that interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoteBindToObject([MarshalAs(UnmanagedType.Interface), In] IBindCtx pbc, [MarshalAs(UnmanagedType.Interface), In] IMoniker pmkToLeft, [In] ref Guid riidResult, [MarshalAs(UnmanagedType.IUnknown)] out object ppvResult);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoteBindToStorage([MarshalAs(UnmanagedType.Interface), In] IBindCtx pbc, [MarshalAs(UnmanagedType.Interface), In] IMoniker pmkToLeft, [In] ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)] out object ppvObj);
    }
}
