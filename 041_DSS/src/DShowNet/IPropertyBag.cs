/*
 * Reads a named property, such as a device's friendly name, out of a COM property bag.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DShowNet
{
    [Guid("55272A00-42CB-11CE-8135-00AA004BB851")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    [TypeIdentifier]
    public interface IPropertyBag
    {
        /// <summary>
        /// The value comes back as a VARIANT marshalled to object; varType states the requested
        /// variant type, and pErrorLog may collect errors.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoteRead([MarshalAs(UnmanagedType.LPWStr), In] string pszPropName, [MarshalAs(UnmanagedType.Struct)] out object pVar, [MarshalAs(UnmanagedType.Interface), In] IErrorLog pErrorLog, [In] uint varType, [MarshalAs(UnmanagedType.IUnknown), In] object pUnkObj);
    }
}
