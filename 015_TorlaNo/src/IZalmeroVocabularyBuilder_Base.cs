/*
 * Declares two COM interfaces that the runtime binds to a native vocabulary object by GUID, so
 * every call is forwarded through COM rather than run in managed code. Base1 extends Base0. A
 * managed ComImport interface does not take over its base's vtable slots, so Base1 repeats every
 * Base0 member with new, in the same order, and then adds three string-based members. Word lists
 * cross the boundary as COM interface pointers and strings as BSTRs. The DispIds let late-bound
 * callers reach the same members by number.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TorlaNo
{
    /// <summary>
    /// Base0 is the older contract. Its IID must match the native type library exactly, or casting
    /// the COM object to this interface fails.
    /// </summary>
    [ComImport, Guid("AFEE9F9A-F360-4CF0-9FC8-D07CEE62A360"), TypeLibType(4304)]
    public interface IZalmeroVocabularyBuilder_Base0
    {
        /// <summary>
        /// Declaration order in this interface is the vtable order. Moving, removing or inserting a
        /// member shifts every later slot, and calls then land on the wrong native method.
        /// </summary>
        [DispId(0x60000000), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SaveChanges();
        /// <summary>
        /// Only a getter is declared, so managed code can read this count but has no way to assign
        /// it.
        /// </summary>
        [DispId(0x60000001)]
        int WordFreeSpace
        {
            [DispId(0x60000001), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }
        /// <summary>
        /// UserAddedOnly defaults to false. C# bakes optional defaults into each call site, so
        /// changing a default here reaches existing callers only after they are recompiled.
        /// </summary>
        [DispId(0x60000002), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IZalmeroWords GetWords([In] bool UserAddedOnly = false);
        /// <summary>
        /// Both the input and the result are word-list interface pointers. MinimalFrequency is an
        /// int that defaults to 1 when the caller omits it.
        /// </summary>
        [DispId(0x60000003), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IZalmeroWords AddWords([MarshalAs(UnmanagedType.Interface), In] IZalmeroWords WordsToAdd, [In] int MinimalFrequency = 1);
        [DispId(0x60000004), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IZalmeroWords RemoveWords([MarshalAs(UnmanagedType.Interface), In] IZalmeroWords WordsToRemove);
        /// <summary>
        /// ParentWindow is typed as a 32-bit int under the OLE_HANDLE alias, so any window handle
        /// passed here must fit in that width. The caption is marshalled as a BSTR.
        /// </summary>
        [DispId(0x60000005), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool TrainWords([MarshalAs(UnmanagedType.Interface), In] IZalmeroWords Words, [ComAliasName("stdole.OLE_HANDLE"), In] int ParentWindow = 0, [MarshalAs(UnmanagedType.BStr), In] string DialogCaption = "");
        /// <summary>
        /// Read-only property. The getter returns the builder as a COM interface pointer.
        /// </summary>
        [DispId(0x60000006)]
        IZalmeroLMBuilder LMBuilder
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60000006)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// Same window-handle convention as TrainWords, with ParentWindow defaulting to 0.
        /// </summary>
        [DispId(0x60000007), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool EditWord([MarshalAs(UnmanagedType.Interface), In] IZalmeroWord Word, [ComAliasName("stdole.OLE_HANDLE"), In] int ParentWindow = 0);
        [DispId(0x60000008), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        ZalmeroWordPropertyConstants GetWordProperty([MarshalAs(UnmanagedType.Interface), In] IZalmeroWord Word);
        [DispId(0x60000009), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        ZalmeroWordFormattingConstants GetWordFormating([MarshalAs(UnmanagedType.Interface), In] IZalmeroWord Word);
        [DispId(0x6000000a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetWordFormating([MarshalAs(UnmanagedType.Interface), In] IZalmeroWord Word, [In] ZalmeroWordFormattingConstants Formating);
    }

    /// <summary>
    /// Base1 has its own IID. Casting a Base0 reference to it succeeds only if the native object
    /// answers QueryInterface for this GUID; otherwise the cast throws InvalidCastException.
    /// </summary>
    [ComImport, Guid("8E00D054-3C30-47FD-9AF3-6CE019B073FB"), TypeLibType(4304)]
    public interface IZalmeroVocabularyBuilder_Base1 : IZalmeroVocabularyBuilder_Base0
    {
        /// <summary>
        /// These redeclarations fill Base1's first vtable slots. They must keep Base0's order,
        /// signatures and DispIds exactly.
        /// </summary>
        [DispId(0x60000000), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        new void SaveChanges();
        [DispId(0x60000001)]
        new int WordFreeSpace {[DispId(0x60000001), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]get;}
        [DispId(0x60000002), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new IZalmeroWords GetWords([In] bool UserAddedOnly = false);
        [DispId(0x60000003), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new IZalmeroWords AddWords([MarshalAs(UnmanagedType.Interface), In] IZalmeroWords WordsToAdd, [In] int MinimalFrequency = 1);
        [DispId(0x60000004), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new IZalmeroWords RemoveWords([MarshalAs(UnmanagedType.Interface), In] IZalmeroWords WordsToRemove);
        [DispId(0x60000005), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        new bool TrainWords([MarshalAs(UnmanagedType.Interface), In] IZalmeroWords Words, [ComAliasName("stdole.OLE_HANDLE"), In] int ParentWindow = 0, [MarshalAs(UnmanagedType.BStr), In] string DialogCaption = "");
        [DispId(0x60000006)]
        new IZalmeroLMBuilder LMBuilder {[DispId(0x60000006), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Interface)]get;}
        [DispId(0x60000007), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        new bool EditWord([MarshalAs(UnmanagedType.Interface), In] IZalmeroWord Word, [ComAliasName("stdole.OLE_HANDLE"), In] int ParentWindow = 0);
        [DispId(0x60000008), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        new ZalmeroWordPropertyConstants GetWordProperty([MarshalAs(UnmanagedType.Interface), In] IZalmeroWord Word);
        [DispId(0x60000009), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        new ZalmeroWordFormattingConstants GetWordFormating([MarshalAs(UnmanagedType.Interface), In] IZalmeroWord Word);
        [DispId(0x6000000a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        new void SetWordFormating([MarshalAs(UnmanagedType.Interface), In] IZalmeroWord Word, [In] ZalmeroWordFormattingConstants Formating);

        /// <summary>
        /// The members added by Base1 sit after all the inherited slots and use a separate DispId
        /// range, 0x6001xxxx. They take and return plain BSTR strings instead of word objects.
        /// </summary>
        [DispId(0x60010000), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetWordAlternateForm([MarshalAs(UnmanagedType.BStr), In] string Word);
        /// <summary>
        /// Takes two strings, the word and its alternate form, and returns nothing.
        /// </summary>
        [DispId(0x60010001), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetWordAlternateForm([MarshalAs(UnmanagedType.BStr), In] string Word, [MarshalAs(UnmanagedType.BStr), In] string AlternateForm);
        [DispId(0x60010002), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetWordDefaultAlternateForm([MarshalAs(UnmanagedType.BStr), In] string Word);
    }
}
