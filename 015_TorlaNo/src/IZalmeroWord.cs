/*
 * Describes one word object owned by the native engine as a COM interface. It exposes read-only
 * written and spoken forms, a token get/set pair, indexed context entries, a way to add and merge
 * contexts, and a Flags integer that is both readable and writable.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TorlaNo
{
    /// <summary>
    /// The DefaultMember attribute and DispId 0 on WrittenForm make that property the default value
    /// for late-bound callers.
    /// </summary>
    [ComImport, DefaultMember("WrittenForm"), Guid("C1770F2A-CDDC-478C-ACCD-75F0E54216B3"), TypeLibType(4160)]
    public interface IZalmeroWord
    {
       [DispId(0)]
        string WrittenForm {[DispId(0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.BStr)]get;}
        [DispId(0x60000001)]
        string SpokenForm { [DispId(0x60000001), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.BStr)]get;}
        [DispId(0x60000002), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), TypeLibFunc((short)65)]
        void SetToken([MarshalAs(UnmanagedType.BStr), In] string Token);
        [DispId(0x60000003), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), TypeLibFunc((short)65)][return: MarshalAs(UnmanagedType.BStr)]
        string GetToken();
        /// <summary>
        /// Gives the count that bounds the Index taken by GetContextSource and GetContextId.
        /// Whether that index starts at 0 or 1 is decided by the native implementation.
        /// </summary>
        [DispId(0x60000004)]
        int ContextCount { [DispId(0x60000004), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]get;}
        [DispId(0x60000005), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IZalmeroText GetContextSource([In] int Index);
        [DispId(0x60000006), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int GetContextId([In] int Index);
        /// <summary>
        /// Each context pairs a text object with an int id. GetContextSource and GetContextId read
        /// the two halves back separately, by the same index.
        /// </summary>
        [DispId(0x60000007), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), TypeLibFunc((short)65)]
        void AddContext([MarshalAs(UnmanagedType.Interface), In] IZalmeroText ContextText, [In] int ContextId);
        [DispId(0x60000008), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), TypeLibFunc((short)65)]
        void MergeContexts([MarshalAs(UnmanagedType.Interface), In] IZalmeroWord Word);
        /// <summary>
        /// Flags is the only member of this interface with a setter. Both accessors share DispId
        /// 0x60000009.
        /// </summary>
        [DispId(0x60000009)]
        int Flags { [DispId(0x60000009), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]get;[DispId(0x60000009), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), TypeLibFunc((short)0x41)][param: In]set;}
    }
}
