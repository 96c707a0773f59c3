/*
 * Declares managed views of COM interfaces so .NET code can drive a dictation-enabled edit control
 * through a runtime callable wrapper. The interfaces cover registering an edit window with a
 * notify sink, toggling dictation, showing correction and results UI, playing back and
 * transcribing audio, and saving sessions. The two older interfaces share one method sequence and
 * differ only in how path strings are marshaled. The newest one repeats that sequence before
 * adding session, playback-control and quick-correction calls, and a dispatch-capable collection
 * exposes source constants by index, count and enumeration.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace DNSTools
{
    /// <summary>
    /// IUnknown-based, so each call goes through the vtable slot matching its declaration position,
    /// and the Guid is the IID requested when casting the COM object; both must match the native
    /// definition. Void methods keep default HRESULT handling, so a failing HRESULT surfaces as a
    /// COMException.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComConversionLoss]
    [Guid("BBB2EEF0-F0EB-11D2-99EB-00105AC97946")]
    [ComImport]
    public interface IZalmeroDictEditObsoleteA
    {
        /// <summary>
        /// The notify sink crosses as a raw IUnknown pointer, and riid is passed by reference so
        /// the callee reads the GUID through a pointer.
        /// </summary>
        void Register([ComAliasName("DNSTools.wireHWND"), In] ref _RemotableHandle hWndEdit, [In] uint dwFlags, [In] ref Guid riid, [MarshalAs(UnmanagedType.IUnknown), In] object pNotifySinkIUnknown);

        void UnRegister();

        /// <summary>
        /// Flags travel as 32-bit ints rather than bool, so no boolean marshaling applies; ref lets
        /// the callee write the current value back into the caller's variable.
        /// </summary>
        void EnabledGet([In][Out] ref int pbValue);

        void EnabledSet([In] int bValue);

        void HwndEditGet([ComAliasName("DNSTools.wireHWND"), Out][In] IntPtr phWnd);

        void CorrectionDialog([In] uint dwReason);

        void ShowResultsBoxGet([In][Out] ref int pbShow);

        void ShowResultsBoxSet([In] int bShow);

        void ResultsBoxPosSet([In] int lLeft, [In] int lTop, [In] int lRight, [In] int lBottom);

        /// <summary>
        /// LPStr sends the path as a null-terminated ANSI string; the wide interface below differs
        /// only by using LPWStr here and in TranscribeFile.
        /// </summary>
        void FindNewWords([MarshalAs(UnmanagedType.LPStr), In] string pszFilename);

        /// <summary>
        /// The range is a start plus a length, so start 10 with length 5 covers offsets 10 through
        /// 14.
        /// </summary>
        void Playback([In] uint dwStart, [In] uint dwLength);

        void PlaybackStop();

        void PlaybackAccel();

        void PlaybackBrake();

        void LastResultsGet([MarshalAs(UnmanagedType.IUnknown), Out][In] ref object ppUnk);

        void TranscribingGet([In][Out] ref int pbTranscribing);

        void TranscribeFile([MarshalAs(UnmanagedType.LPStr), In] string pszFile);

        void TranscribeStop();

        void HwndActivateGet([ComAliasName("DNSTools.wireHWND"), In][Out] IntPtr phWnd);

        void HwndActivateSet([ComAliasName("DNSTools.wireHWND"), In] ref _RemotableHandle hWnd);
    }

    /// <summary>
    /// Same slot sequence as the ANSI interface, so casting a wrapper to this type succeeds only if
    /// the object answers to this IID.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComConversionLoss()]
    [Guid("4E28F4B0-D705-11D2-AE48-00609720295E")]
    [ComImport()]
    public interface IZalmeroDictEditObsoleteW
    {
        void Register([ComAliasName("DNSTools.wireHWND"), In] ref _RemotableHandle hWndEdit, [In] uint dwFlags, [In] ref Guid riid, [MarshalAs(UnmanagedType.IUnknown), In] object pNotifySinkIUnknown);

        void UnRegister();

        void EnabledGet([In][Out] ref int pbValue);

        void EnabledSet([In] int bValue);

        void HwndEditGet([ComAliasName("DNSTools.wireHWND"), Out][In] IntPtr phWnd);

        void CorrectionDialog([In] uint dwReason);

        void ShowResultsBoxGet([In][Out] ref int pbShow);

        void ShowResultsBoxSet([In] int bShow);

        void ResultsBoxPosSet([In] int lLeft, [In] int lTop, [In] int lRight, [In] int lBottom);

        void FindNewWords([MarshalAs(UnmanagedType.LPWStr), In] string pszFilename);

        void Playback([In] uint dwStart, [In] uint dwLength);

        void PlaybackStop();

        void PlaybackAccel();

        void PlaybackBrake();

        void LastResultsGet([MarshalAs(UnmanagedType.IUnknown), Out][In] ref object ppUnk);

        void TranscribingGet([In][Out] ref int pbTranscribing);

        void TranscribeFile([MarshalAs(UnmanagedType.LPWStr), In] string pszFile);

        void TranscribeStop();

        void HwndActivateGet([ComAliasName("DNSTools.wireHWND"), In][Out] IntPtr phWnd);

        void HwndActivateSet([ComAliasName("DNSTools.wireHWND"), In] ref _RemotableHandle hWnd);
    }

    /// <summary>
    /// COM interop does not place inherited interface methods in the derived vtable, so every base
    /// slot is redeclared here with new, in base order, ahead of the added methods; dropping or
    /// reordering one shifts every later slot.
    /// </summary>
    [ComConversionLoss()]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("20C8AD13-620F-11D5-A763-444553544200")]
    [ComImport()]
    public interface IZalmeroDictEditW : IZalmeroDictEditObsolete4W
    {
        new void Register([ComAliasName("DNSTools.wireHWND"), In] ref _RemotableHandle hWndEdit, [In] uint dwFlags, [In] ref Guid riid, [MarshalAs(UnmanagedType.IUnknown), In] object pNotifySinkIUnknown);

        new void UnRegister();

        new void EnabledGet([In][Out] ref int pbValue);

        new void EnabledSet([In] int bValue);

        new void HwndEditGet([ComAliasName("DNSTools.wireHWND"), In][Out] IntPtr phWnd);

        new void CorrectionDialog([In] uint dwReason);

        new void ShowResultsBoxGet([In][Out] ref int pbShow);

        new void ShowResultsBoxSet([In] int bShow);

        new void ResultsBoxPosSet([In] int lLeft, [In] int lTop, [In] int lRight, [In] int lBottom);

        new void FindNewWords([MarshalAs(UnmanagedType.LPWStr), In] string pszFilename);

        new void Playback([In] uint dwStart, [In] uint dwLength);

        new void PlaybackStop();

        new void PlaybackAccel();

        new void PlaybackBrake();

        new void LastResultsGet([MarshalAs(UnmanagedType.IUnknown), Out][In] ref object ppUnk);

        new void TranscribingGet([In][Out] ref int pbTranscribing);

        new void TranscribeFile([MarshalAs(UnmanagedType.LPWStr), In] string pszFile);

        new void TranscribeStop();

        new void HwndActivateGet([ComAliasName("DNSTools.wireHWND"), In][Out] IntPtr phWnd);

        new void HwndActivateSet([ComAliasName("DNSTools.wireHWND"), In] ref _RemotableHandle hWnd);

        /// <summary>
        /// From here the added methods continue the vtable after the redeclared slots, so new
        /// methods belong at the end.
        /// </summary>
        new void PlaybackEx([In] uint dwStart, [In] uint dwLength, [In] uint dwFlags);

        new void ActiveTextRangeGet([In][Out] ref uint pdwStart, [In][Out] ref uint pdwLength);

        new void SessionSave([MarshalAs(UnmanagedType.LPWStr), In] string pszFilename);

        new void SessionLoad([MarshalAs(UnmanagedType.LPWStr), In] string pszFilename, [In] uint dwFlags);

        new void PlaybackSpeedUp([In] uint dwReserved);

        new void PlaybackSlowDown([In] uint dwReserved);

        new void PlaybackSkipAhead([In] uint dwReserved);

        new void PlaybackSkipBack([In] uint dwReserved);

        new void RecognitionModeSet([MarshalAs(UnmanagedType.LPWStr), In] string pszMode, [In] int bGlobal);

        /// <summary>
        /// Session state goes into a caller-supplied structured storage object passed as an
        /// interface pointer rather than a file path.
        /// </summary>
        new void SessionSerialize([MarshalAs(UnmanagedType.Interface), In] IStorage pIStorage);

        new void SessionDeserialize([MarshalAs(UnmanagedType.Interface), In] IStorage pIStorage, [In] uint dwFlags);

        new void ChoicesGet([In] uint dwMaxChoices, [Out] IntPtr ppChoices, out uint pdwSize);

        /// <summary>
        /// Passing a ushort by ref sends the address of that element, so giving the first element
        /// of a UTF-16 buffer hands over the whole buffer, with dwSize describing it.
        /// </summary>
        new void QuickCorrectList([In] uint dwNumChoices, [In] ref ushort pszChoices, [In] uint dwSize, [In] int hWndParent, [In] uint dwFlags, [In] int lLeft, [In] int lTop, [In] int lRight, [In] int lBottom);

        new void QuickCorrectListHide();

        new void QuickCorrect([MarshalAs(UnmanagedType.LPWStr), In] string pszCorrectedText);
    }

    /// <summary>
    /// Dual and dispatchable, so the collection can be called through its vtable or late-bound
    /// through IDispatch using the DispIds below.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    [Guid("6612DE80-7C11-4AAC-8D0F-6FDD5F31165E")]
    [ComImport()]
    public interface IZalmeroDictationSourceConstantsCollection : IEnumerable
    {
        /// <summary>
        /// DispId 0 makes the indexer the default member for late-bound callers.
        /// </summary>
        [DispId(0)]
        ZalmeroDictationSourceConstants this[[In] int Index]
        {
            [DispId(0)]
            get;
        }

        [DispId(1)]
        int Count
        {
            [DispId(1)]
            get;
        }

        /// <summary>
        /// DispId -4 marks the standard new-enum member; the custom marshaler turns the returned
        /// IEnumVARIANT into an IEnumerator so foreach works on the collection.
        /// </summary>
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }
}
