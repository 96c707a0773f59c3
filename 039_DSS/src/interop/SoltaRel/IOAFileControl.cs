using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace interop.SoltaRel
{
    /// <summary>
    /// The Guid must match the COM interface, and the method order must follow its vtable;
    /// reordering members would call the wrong slots.
    /// </summary>
    [Guid("BE99DF30-6856-46FF-A2F1-D0CD8BCCC8FB")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOAFileControl
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Delete([In][MarshalAs(UnmanagedType.Interface)] OADeviceFile pOADeviceFile, [In] oaProcessingMode processingMode, [In][MarshalAs(UnmanagedType.Interface)] OAProgressEvent pProgress);

        /// <summary>
        /// bOriginalDelete chooses whether the source recording is removed from the device after it
        /// is copied.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Download([In][MarshalAs(UnmanagedType.Interface)] OADeviceFile pOADeviceFile, [In][MarshalAs(UnmanagedType.BStr)] string bstrDestinationFilePath, [In] bool bOriginalDelete, [In] oaProcessingMode processingMode, [In][MarshalAs(UnmanagedType.Interface)] OAProgressEvent pProgress);

        /// <summary>
        /// Runs the operations queued in batch mode and reports to pProgress.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void ExecuteBatch([In][MarshalAs(UnmanagedType.Interface)] OAProgressEvent pProgress);

        /// <summary>
        /// When true, a download fails if the target file already exists instead of overwriting it.
        /// </summary>
        [DispId(0x6001000A)]
        bool FailIfExists { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] set; }

        /// <summary>
        /// Opens a dictation file on the PC, which fails when it is missing or not a file the SDK
        /// reads.
        /// </summary>
        OAFile GetDssFileInterface(string bstrFilePath);

        /// <summary>
        /// Converts a DSS file to a WAV file of the given PCM format; the password opens an
        /// encrypted file, and a verbal comment path (or null) takes its verbal comments apart.
        /// </summary>
        void Convert(OAFile pOAFile, string bstrDestinationFilePath, oaPcmFormat pcmFormat, string bstrPassword, string bstrVerbalCommentFilePath, oaProcessingMode processingMode, OAProgressEvent pProgress);
    }
}
