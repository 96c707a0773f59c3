/*
 * COM interface for force-deleting a locked file on the device; FileControl.DeleteLockedFile
 * reaches it by casting its IOAFileControl object, which queries the COM object for this
 * interface.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace interop.SoltaRel
{
    [Guid("B639134F-6E5B-4198-AEFF-DBBC9529BDBD")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOAManufacturerFileControl
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void DeleteLockedFile([In][MarshalAs(UnmanagedType.Interface)] OADeviceFile pOADeviceFile, [In] oaProcessingMode processingMode, [In][MarshalAs(UnmanagedType.Interface)] OAProgressEvent pProgress);
    }
}
