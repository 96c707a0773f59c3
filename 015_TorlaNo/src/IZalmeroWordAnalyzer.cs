/*
 * Declares a chain of three COM interfaces, Base0, then Base1, then IZalmeroWordAnalyzer, each
 * bound to the native analyzer by its own GUID. Each level redeclares every inherited member with
 * new, in the original order, because managed ComImport interfaces must list the full vtable
 * themselves. QueueWords takes a word list and returns nothing, while AnalyzeQueue takes nothing
 * and returns a list, so whatever links the two is state kept on the native object between calls.
 * Later levels add pronunciation guessing, a list merge with a context option, and DiscernWord.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TorlaNo
{
    /// <summary>
    /// Base0 holds the first six vtable slots, DispIds 0x60000000 to 0x60000005. Every derived
    /// interface below must reproduce them in this order.
    /// </summary>
    [ComImport, Guid("D776A950-8444-4B93-9231-9A2CCFB59E32"), TypeLibType(0x1050)]
    public interface IZalmeroWordAnalyzer_Base0
    {
        [DispId(0x60000000), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void QueueWords([MarshalAs(UnmanagedType.Interface), In] IZalmeroWords Words);
        /// <summary>
        /// Takes no arguments and returns nothing, so it can only act on state held by the native
        /// object.
        /// </summary>
        [DispId(0x60000001), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void ClearQueue();
        [DispId(0x60000002), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IZalmeroWords AnalyzeQueue();
        /// <summary>
        /// Returns a single word object built from a written form. SpokenForm is optional and its
        /// default is compiled into each caller.
        /// </summary>
        [DispId(0x60000003), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IZalmeroWord AnalyzeWord([MarshalAs(UnmanagedType.BStr), In] string WrittenForm, [MarshalAs(UnmanagedType.BStr), In] string SpokenForm = "");
        [DispId(0x60000004), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IZalmeroWords CreateWordList();
        /// <summary>
        /// Takes two word-list pointers and returns a third list. CombineWordListsEx, declared
        /// later, adds a flag that controls how word contexts are merged.
        /// </summary>
        [DispId(0x60000005), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IZalmeroWords CombineWordLists([MarshalAs(UnmanagedType.Interface), In] IZalmeroWords Words1, [MarshalAs(UnmanagedType.Interface), In] IZalmeroWords Words2);
    }

    /// <summary>
    /// Base1 repeats Base0's six members and then appends two members in the 0x6001xxxx DispId
    /// range.
    /// </summary>
    [ComImport, Guid("CE21BC01-43A8-4455-A4DE-29BAA700A69F"), TypeLibType(0x1050)]
    public interface IZalmeroWordAnalyzer_Base1 : IZalmeroWordAnalyzer_Base0
    {
        [DispId(0x60000000), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        new void QueueWords([MarshalAs(UnmanagedType.Interface), In] IZalmeroWords Words);
        [DispId(0x60000001), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        new void ClearQueue();
        [DispId(0x60000002), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new IZalmeroWords AnalyzeQueue();
        [DispId(0x60000003), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new IZalmeroWord AnalyzeWord([MarshalAs(UnmanagedType.BStr), In] string WrittenForm, [MarshalAs(UnmanagedType.BStr), In] string SpokenForm = "");
        [DispId(0x60000004), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new IZalmeroWords CreateWordList();
        [DispId(0x60000005), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new IZalmeroWords CombineWordLists([MarshalAs(UnmanagedType.Interface), In] IZalmeroWords Words1, [MarshalAs(UnmanagedType.Interface), In] IZalmeroWords Words2);
        /// <summary>
        /// RawWaveform is passed by reference as a System.Array with In and Out marshalling, so the
        /// callee may fill or replace the array the caller holds. PhraseWords comes from the
        /// DNSTools namespace rather than TorlaNo.
        /// </summary>
        [DispId(0x60010000), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IZalmeroPronunciations GuessPronunciation([MarshalAs(UnmanagedType.Interface), In] DNSTools.ZalmeroStrings PhraseWords, [In, Out] ref Array RawWaveform);
        /// <summary>
        /// MergeWordContexts defaults to true. A caller that omits the argument gets the merging
        /// variant, and passing false must be done explicitly.
        /// </summary>
        [DispId(0x60010001), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IZalmeroWords CombineWordListsEx([MarshalAs(UnmanagedType.Interface), In] IZalmeroWords Words1, [MarshalAs(UnmanagedType.Interface), In] IZalmeroWords Words2, [In] bool MergeWordContexts = true);
    }

    /// <summary>
    /// IZalmeroWordAnalyzer is the most-derived interface. Its vtable is Base0's six slots, then
    /// Base1's two, then DiscernWord, in that order.
    /// </summary>
    [ComImport, Guid("017363B0-8B57-4369-99EE-AD9F46909CF5"), TypeLibType(4160)]
    public interface IZalmeroWordAnalyzer : IZalmeroWordAnalyzer_Base1
    {
        /// <summary>
        /// These six redeclarations must match Base0 slot for slot.
        /// </summary>
        [DispId(0x60000000), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        new void QueueWords([MarshalAs(UnmanagedType.Interface), In] IZalmeroWords Words);
        [DispId(0x60000001), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        new void ClearQueue();
        [DispId(0x60000002), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new IZalmeroWords AnalyzeQueue();
        [DispId(0x60000003), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new IZalmeroWord AnalyzeWord([MarshalAs(UnmanagedType.BStr), In] string WrittenForm, [MarshalAs(UnmanagedType.BStr), In] string SpokenForm = "");
        [DispId(0x60000004), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new IZalmeroWords CreateWordList();
        [DispId(0x60000005), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new IZalmeroWords CombineWordLists([MarshalAs(UnmanagedType.Interface), In] IZalmeroWords Words1, [MarshalAs(UnmanagedType.Interface), In] IZalmeroWords Words2);

        /// <summary>
        /// Base1's two additions are repeated as well, because skipping them would shift
        /// DiscernWord into the wrong slot.
        /// </summary>
        [DispId(0x60010000), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new IZalmeroPronunciations GuessPronunciation([MarshalAs(UnmanagedType.Interface), In] DNSTools.ZalmeroStrings PhraseWords, [In, Out] ref Array RawWaveform);
        [DispId(0x60010001), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Interface)]
        new IZalmeroWords CombineWordListsEx([MarshalAs(UnmanagedType.Interface), In] IZalmeroWords Words1, [MarshalAs(UnmanagedType.Interface), In] IZalmeroWords Words2, [In] bool MergeWordContexts = true);
        /// <summary>
        /// Has the same parameters and return type as AnalyzeWord but its own slot and a 0x6002xxxx
        /// DispId, so it exists only on this interface level.
        /// </summary>
        [DispId(0x60020000), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IZalmeroWord DiscernWord([MarshalAs(UnmanagedType.BStr), In] string WrittenForm, [MarshalAs(UnmanagedType.BStr), In] string SpokenForm = "");
    }
}
