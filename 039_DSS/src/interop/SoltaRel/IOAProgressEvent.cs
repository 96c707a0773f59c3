/*
 * COM callback interface invoked during file operations: Begin, Progress with per-file and total
 * percentages, End after the last file, and FileControlError with an HRESULT. ProgressNotification
 * implements it, and its End sets the IsEnd flag that FileControl.Wait polls.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace interop.SoltaRel
{
    [Guid("1A7DA863-B360-49BE-9A06-3F2FBFD0A431")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOAProgressEvent
    {
        /// <summary>
        /// Declaration order fixes the vtable slots, so keep it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Begin();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void End();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Progress([In][MarshalAs(UnmanagedType.Interface)] OAFile pOAFile, [In] uint percentSingle, [In] uint percentTotal);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void FileControlError([In][MarshalAs(UnmanagedType.Interface)] OAFile pOAFile, [In] oaOperationCode opCode, [In][MarshalAs(UnmanagedType.Error)] int result);
    }
}
