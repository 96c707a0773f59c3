/*
 * Declares managed views of a native COM engine's interfaces so .NET code can call it through
 * runtime callable wrappers. No member has a managed body: each call is forwarded to the native
 * object. The types feed one another: ProcessDocument returns IZalmeroText objects that QueueText
 * accepts, ProcessWordList returns IZalmeroWords that the temporary word manager takes, and
 * several methods exchange DNSTools.ZalmeroStrings collections. All state lives in the native
 * objects, and the managed side holds only interface pointers. In each interface, member order
 * fixes which native vtable slot a call reaches, so reordering, inserting or deleting members
 * changes which native function runs.
 */
namespace TorlaNo {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Casting a COM object to IZalmeroLMBuilder makes the runtime query it for the GUID below, and
    /// a different GUID makes that cast fail with InvalidCastException. Inheriting IEnumerable lets
    /// foreach and LINQ's Cast&lt;T&gt; run over the builder, with enumeration going through the
    /// redeclared GetEnumerator further down.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    [System.Runtime.InteropServices.GuidAttribute("7AD20BCF-A9E8-4B80-95BB-6381058CEBC1")]
    [System.Runtime.InteropServices.ComImport()]
    public interface IZalmeroLMBuilder : System.Collections.IEnumerable {
        
        /// <summary>
        /// Slot is a read-write property whose getter and setter share one DispId. Late-bound
        /// callers tell the two apart by invoke kind, property get versus property put, not by the
        /// number. Values are ZalmeroLmSlotConstants members passed by value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        ZalmeroLmSlotConstants Slot {
            // No managed body exists here: InternalCall on a ComImport member makes the runtime
            // forward the call to the native slot. Because PreserveSig is absent, a failing
            // HRESULT surfaces as an exception rather than as a return value.
            [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The In attribute makes the value travel only toward the engine, and nothing is
            // copied back after the call returns. The setter takes its own vtable slot directly
            // after the getter.
            [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Exists has only a getter, so assigning to it from C# does not compile. Its value comes
        /// back as a BSTR, which the marshaler converts to a managed string and then frees.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        string Exists {
            // The BStr return marshaling has to match what the native side hands back. Declaring a
            // different string type here would make the runtime read the returned pointer in the
            // wrong format.
            [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Weight is a double read and written by value. This declaration puts no limit on its
        /// range, so any bound on the value is up to the native side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        double Weight {
            // The getter and setter both carry the same TypeLibFunc value as the type library
            // records it. Copy it unchanged when editing: it describes the member, while the
            // member's position alone decides its slot.
            [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Unlike Weight, only the setter of MaxWordCapacity carries a TypeLibFunc attribute, so
        /// the two accessors are described differently even though they share one DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743813)]
        int MaxWordCapacity {
            // Each read is a separate call into the engine that returns the int by value. No
            // managed copy is cached between reads.
            [System.Runtime.InteropServices.DispIdAttribute(1610743813)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // A write goes straight to the engine. A value it rejects comes back as a failing
            // HRESULT and is thrown at this call as a COMException or the exception type that
            // HRESULT maps to.
            [System.Runtime.InteropServices.DispIdAttribute(1610743813)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Text crosses as a COM interface pointer. An object obtained from this library, such as
        /// the result of ProcessDocument, satisfies it directly. A managed implementation of
        /// IZalmeroText would instead be exposed to the engine through a COM callable wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743815)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void QueueText([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IZalmeroText Text);
        
        /// <summary>
        /// Count is read-only and pairs with the indexer below. Each read is a separate native
        /// call, so the value reflects the engine at the moment of the call rather than at some
        /// earlier point.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743816)]
        int Count {
            // The getter has no parameters and returns an int by value, and it takes the slot that
            // follows QueueText.
            [System.Runtime.InteropServices.DispIdAttribute(1610743816)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// DispId 0 makes the indexer the default member for late-bound callers, so builder(i) in a
        /// dynamic or scripting client reaches the same member as builder[i] in C#. Any error the
        /// engine reports for an index comes back as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        IZalmeroText this[[System.Runtime.InteropServices.InAttribute()] int Index] {
            // Each element comes back as an IZalmeroText interface pointer wrapped in a runtime
            // callable wrapper. It can be passed straight back into QueueText or
            // ProduceTextDocument without conversion.
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// ClearQueue takes no arguments and returns nothing. Like every member here it is
        /// dispatched by position, so it must stay after the indexer and before GetEnumerator.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743818)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ClearQueue();
        
        /// <summary>
        /// DispId -4 is DISPID_NEWENUM. The engine hands back an IEnumVARIANT, which the custom
        /// marshaler wraps as a managed IEnumerator. Declaring it new replaces
        /// IEnumerable.GetEnumerator, so foreach over this interface goes through the COM slot.
        /// Elements arrive as object and must be cast to IZalmeroText.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// The defaults Incremental = true and LMSize = 0 are written into each calling assembly at
        /// compile time, so Build() compiles as Build(true, 0), and a changed default reaches
        /// callers only once they are rebuilt. The bool result arrives as a VARIANT_BOOL converted
        /// to a managed bool, separately from any failing HRESULT, which throws instead.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743820)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool Build([System.Runtime.InteropServices.InAttribute()] bool Incremental = true, [System.Runtime.InteropServices.InAttribute()] int LMSize = 0);
    }
    
    /// <summary>
    /// These five members come first in order. Their order, DispIds and marshaling are the
    /// reference that IZalmeroTextAnalyzer_Base1 and IZalmeroTextAnalyzer copy.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4304)))]
    [System.Runtime.InteropServices.GuidAttribute("BE72348C-A318-4F85-9BCB-B1FE37A288E4")]
    [System.Runtime.InteropServices.ComImport()]
    public interface IZalmeroTextAnalyzer_Base0 {
        
        /// <summary>
        /// The extension is sent as a BSTR, and the result comes back as a VARIANT_BOOL converted
        /// to bool. How the extension is matched, for example with or without a leading dot, is
        /// decided natively.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool CanProcessDocumentType([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileExtension);
        
        /// <summary>
        /// IgnorePunctuation is a read-write bool with one DispId shared by get and put. None of
        /// the methods takes it as an argument, so any effect it has must come from state the
        /// engine keeps between calls.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        bool IgnorePunctuation {
            // The getter returns the engine's current setting as a VARIANT_BOOL, mapped to true or
            // false.
            [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter is in-only: the bool is sent as a VARIANT_BOOL, with true as -1 and false
            // as 0, and nothing is copied back.
            [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// RejectIfPasswordProtected defaults to false, and that default is compiled into callers
        /// that omit it. The result is an IZalmeroText interface pointer wrapped in a runtime callable
        /// wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        IZalmeroText ProcessDocument([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName, [System.Runtime.InteropServices.InAttribute()] bool RejectIfPasswordProtected = false);
        
        /// <summary>
        /// The file name is sent as a BSTR. The result is a new interface pointer held through a
        /// wrapper, which is released when the wrapper is collected or when
        /// Marshal.ReleaseComObject is called on it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        IZalmeroWords ProcessWordList([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
        
        /// <summary>
        /// ProduceTextDocument takes an IZalmeroText and a file name and returns nothing. Its
        /// errors therefore surface only as exceptions raised from a failing HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743813)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ProduceTextDocument([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IZalmeroText Text, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
    }
    
    /// <summary>
    /// .NET COM interop does not carry a base interface's members into a derived interface's
    /// vtable. So this interface first restates every IZalmeroTextAnalyzer_Base0 member, in the same
    /// order and with the same DispIds, marked new. Only after that do its own members follow.
    /// Dropping the restated block would move CompareTexts into the slot of CanProcessDocumentType.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4304)))]
    [System.Runtime.InteropServices.GuidAttribute("B2C166C4-D08B-4B6B-B693-09B89A92056E")]
    [System.Runtime.InteropServices.ComImport()]
    public interface IZalmeroTextAnalyzer_Base1 : IZalmeroTextAnalyzer_Base0 {
        
        /// <summary>
        /// The new modifier marks this as a separate member that hides the base declaration. A call
        /// through an IZalmeroTextAnalyzer_Base1 reference binds here and uses this interface's
        /// slot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new bool CanProcessDocumentType([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileExtension);
        
        /// <summary>
        /// This new IgnorePunctuation hides the base property of the same name. Both map to DispId
        /// 1610743809, so a late-bound call by that DispId reaches the same member either way.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        new bool IgnorePunctuation {
            // The getter sits just after CanProcessDocumentType, as it does in the base interface.
            // Each accessor counts as a separate slot, so this property takes two.
            [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // This is the second of the property's two slots. Removing the setter would shift
            // every later member up by one slot.
            [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Restated from IZalmeroTextAnalyzer_Base0 with the same DispId and optional value. A
        /// different default here would give callers different behavior depending on which
        /// interface type they hold.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new IZalmeroText ProcessDocument([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName, [System.Runtime.InteropServices.InAttribute()] bool RejectIfPasswordProtected = false);
        
        /// <summary>
        /// This has the same shape as the base declaration: a BStr goes in and an interface comes
        /// out. A mismatch in either MarshalAs setting would make the runtime pass or read a
        /// pointer of the wrong kind.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new IZalmeroWords ProcessWordList([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
        
        /// <summary>
        /// This is the last restated member. CompareTexts has to follow directly after it, so that
        /// the first new member lands in the slot right after the base block.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743813)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new void ProduceTextDocument([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IZalmeroText Text, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
        
        /// <summary>
        /// CompareTexts is the first member Base1 adds, and its DispIds start a new numeric range
        /// separate from the restated block. Both texts go in as BSTRs, and the result comes back
        /// as a wrapped IZalmeroTextComparisonResult pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        IZalmeroTextComparisonResult CompareTexts([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ReferenceText, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string DraftText);
        
        /// <summary>
        /// CompareTexts takes no flag for spaces. So if IgnoreSpaces affects a comparison, it can
        /// only do so through state set before CompareTexts is called.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809345)]
        bool IgnoreSpaces {
            // These accessors carry a TypeLibFunc value that differs from the one on
            // ProduceTextDocument and FlushViewers. Copy the values unchanged wherever the
            // property is restated.
            [System.Runtime.InteropServices.DispIdAttribute(1610809345)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(65)))]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter is an in-only bool. No member of this interface uses the DispId that
            // falls between IgnoreSpaces and RandomizeResults.
            [System.Runtime.InteropServices.DispIdAttribute(1610809345)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(65)))]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// RandomizeResults is a bool flag read and written on the native object. No method here
        /// takes it as a parameter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809347)]
        bool RandomizeResults {
            // The getter returns a VARIANT_BOOL mapped to a managed bool and takes the slot after
            // IgnoreSpaces' setter.
            [System.Runtime.InteropServices.DispIdAttribute(1610809347)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(65)))]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The in-only setter sends true as -1 and false as 0. It occupies the slot just before
            // FlushViewers.
            [System.Runtime.InteropServices.DispIdAttribute(1610809347)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(65)))]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// FlushViewers takes and returns nothing. From managed code, the only result that can be
        /// observed is an exception when the engine reports failure.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809349)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void FlushViewers();
    }
    
    /// <summary>
    /// This interface restates the members of IZalmeroTextAnalyzer_Base0 and IZalmeroTextAnalyzer_Base1 in
    /// their exact order and with their DispIds before adding its own. Calls go to the native slot
    /// matching each member's position. Any edit to one of those base interfaces above has to be
    /// mirrored here in the same place.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
    [System.Runtime.InteropServices.GuidAttribute("244B17A3-1852-4552-93FD-E79A984A20EB")]
    [System.Runtime.InteropServices.ComImport()]
    public interface IZalmeroTextAnalyzer : IZalmeroTextAnalyzer_Base3 {
        
        /// <summary>
        /// Calls through an IZalmeroTextAnalyzer reference bind to this declaration. This first
        /// position must therefore hold the method the native vtable has in that place.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool CanProcessDocumentType([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileExtension);
        
        /// <summary>
        /// This uses the same DispId as in both earlier interfaces, so a late-bound call resolves
        /// the same way whichever of the three types the object was cast to.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        bool IgnorePunctuation {
            // The getter is the second slot of the restated block, right after
            // CanProcessDocumentType.
            [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter is the third slot. Without it, every member below would move up by one
            // and call the wrong native function.
            [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ProcessDocument returns an IZalmeroText, which is the type IZalmeroLMBuilder.QueueText
        /// accepts, so the result can be queued as it is.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        IZalmeroText ProcessDocument([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName, [System.Runtime.InteropServices.InAttribute()] bool RejectIfPasswordProtected = false);
        
        /// <summary>
        /// ProcessWordList returns IZalmeroWords, the same interface that IZalmeroText.Words
        /// returns. A word list file and a processed document therefore yield the same collection
        /// type.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        IZalmeroWords ProcessWordList([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
        
        /// <summary>
        /// The IZalmeroText comes first and the target file name second. Because the two types
        /// differ, swapping the arguments does not compile.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743813)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ProduceTextDocument([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IZalmeroText Text, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
        
        /// <summary>
        /// Same slot and DispId as the IZalmeroTextAnalyzer_Base1 declaration. Reference text comes
        /// first and draft text second.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        IZalmeroTextComparisonResult CompareTexts([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ReferenceText, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string DraftText);
        
        /// <summary>
        /// This restatement of IgnoreSpaces keeps DispId 1610809345 and the accessor order of
        /// IZalmeroTextAnalyzer_Base1.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809345)]
        bool IgnoreSpaces {
            // The getter keeps the same TypeLibFunc value as in IZalmeroTextAnalyzer_Base1.
            [System.Runtime.InteropServices.DispIdAttribute(1610809345)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(65)))]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The in-only setter takes the slot right after its getter, matching the earlier
            // declaration.
            [System.Runtime.InteropServices.DispIdAttribute(1610809345)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(65)))]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The restated RandomizeResults keeps its DispId and its place after IgnoreSpaces.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809347)]
        bool RandomizeResults {
            // The getter returns a VARIANT_BOOL converted to bool.
            [System.Runtime.InteropServices.DispIdAttribute(1610809347)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(65)))]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter is in-only and takes the slot just before FlushViewers.
            [System.Runtime.InteropServices.DispIdAttribute(1610809347)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(65)))]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// FlushViewers closes the restated Base1 block. The members that follow are new to
        /// IZalmeroTextAnalyzer, and their slots depend on everything above staying in place.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809349)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void FlushViewers();
        
        /// <summary>
        /// TokenizeText takes the text itself as a BSTR, not a file name. It returns a
        /// DNSTools.ZalmeroStrings collection, the type IZalmeroNormalWordManager uses, so the
        /// result can go to AddNormalWords or RemoveNormalWords without conversion.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610874880)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        DNSTools.ZalmeroStrings TokenizeText([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Text);
        
        /// <summary>
        /// CollectWordContextInfo is a read-write bool that starts another DispId range. No method
        /// here takes it as an argument, so its setting can only matter through state the engine
        /// consults in later calls.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610940416)]
        bool CollectWordContextInfo {
            // The getter returns the current flag as a VARIANT_BOOL mapped to bool.
            [System.Runtime.InteropServices.DispIdAttribute(1610940416)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The in-only setter sends the flag and copies nothing back.
            [System.Runtime.InteropServices.DispIdAttribute(1610940416)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// MaxWordContextInfoCollected is read-only, so assigning it from C# does not compile. Its
        /// int is fetched from the engine on every read.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610940418)]
        int MaxWordContextInfoCollected {
            // The getter has no parameters and returns the int by value, with no managed caching.
            [System.Runtime.InteropServices.DispIdAttribute(1610940418)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Two file names go in as BSTRs, in the order shown, and nothing comes back, so errors
        /// arrive only as exceptions. Any caller that uses named arguments depends on the parameter
        /// names exactly as they stand, and renaming them breaks such callers at compile time.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1611005952)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ConvertDra2Dft([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string DraFileNane, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string DftFileName);
    }
    
    /// <summary>
    /// This interface has no declared base interface, so its member order here alone fixes its
    /// slots. Single words travel as BSTRs and word sets as DNSTools.ZalmeroStrings pointers.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4304)))]
    [System.Runtime.InteropServices.GuidAttribute("AFA43060-770C-4F6E-8A4B-7CEDDB5B6B01")]
    [System.Runtime.InteropServices.ComImport()]
    public interface IZalmeroNormalWordManager {
        
        /// <summary>
        /// Takes a single BSTR. The bulk word methods below take DNSTools.ZalmeroStrings collections
        /// instead.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetNormalTriggerWord([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string TriggerWord);
        
        /// <summary>
        /// RemoveNormalTriggerWord is the single-word counterpart of SetNormalTriggerWord. Whatever
        /// the engine does with a word it doesn't hold, an error it reports surfaces as an
        /// exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveNormalTriggerWord([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string TriggerWord);
        
        /// <summary>
        /// IsNormalTriggerWord takes one word as a BSTR and returns a bool. GetNormalTriggerWords
        /// below returns the whole set as a collection instead of testing a single word.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool IsNormalTriggerWord([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Word);
        
        /// <summary>
        /// Input and result are both DNSTools.ZalmeroStrings collections passed as COM interface
        /// pointers, not managed arrays or lists.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        DNSTools.ZalmeroStrings AddNormalWords([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] DNSTools.ZalmeroStrings WordsToAdd);
        
        /// <summary>
        /// Mirrors AddNormalWords: it takes a DNSTools.ZalmeroStrings collection and returns one.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        DNSTools.ZalmeroStrings RemoveNormalWords([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] DNSTools.ZalmeroStrings WordsToRemove);
        
        /// <summary>
        /// IsNormalWord is the single-word test alongside the bulk Add and RemoveNormalWords
        /// methods. It takes a BSTR, not a ZalmeroStrings collection.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743813)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool IsNormalWord([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Word);
        
        /// <summary>
        /// The result comes back as a DNSTools.ZalmeroStrings interface pointer held through a
        /// wrapper. Treat it as the engine's object rather than as a managed array.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        DNSTools.ZalmeroStrings GetNormalTriggerWords();
        
        /// <summary>
        /// GetNormalWords is the counterpart of GetNormalTriggerWords for normal words. Both return
        /// the same type, so code that handles one result can handle the other.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743815)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        DNSTools.ZalmeroStrings GetNormalWords();
    }

    /// <summary>
    /// The add and remove methods here exchange IZalmeroWords collections, while the single-word
    /// test and promote methods take a VARIANT. The interface has no declared base, so member order
    /// alone fixes its slots.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4304)))]
    [System.Runtime.InteropServices.GuidAttribute("4C4D31BA-0E30-4125-A6A6-3F76C15E876D")]
    [System.Runtime.InteropServices.ComImport()]
    public interface IZalmeroTemporaryWordManager {
        
        /// <summary>
        /// Temporary words travel as IZalmeroWords, while normal words use DNSTools.ZalmeroStrings. The
        /// IZalmeroWords returned by ProcessWordList can therefore be passed here without conversion,
        /// but not to AddNormalWords.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        IZalmeroWords AddTemporaryWords([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IZalmeroWords WordsToAdd);
        
        /// <summary>
        /// RemoveTemporaryWords mirrors AddTemporaryWords: IZalmeroWords goes in and IZalmeroWords
        /// comes out, both as interface pointers.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        IZalmeroWords RemoveTemporaryWords([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IZalmeroWords WordsToRemove);
        
        /// <summary>
        /// UnmanagedType.Struct on an object parameter marshals it as a VARIANT. A string becomes a
        /// VT_BSTR variant and an int a VT_I4 variant, so which kinds of value count as a word is
        /// decided natively.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool IsTemporaryWord([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Word);
        
        /// <summary>
        /// MakeWordPermanent takes its word in the same VARIANT form as IsTemporaryWord and returns
        /// nothing. Failure surfaces only as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MakeWordPermanent([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Word);
        
        /// <summary>
        /// ClearTemporaryLM is the only member of this interface that takes no parameters.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ClearTemporaryLM();
    }
    
    /// <summary>
    /// DefaultMember names Words, which matches the DispId 0 on that property. Default-member
    /// access and late-bound calls that give no member name therefore reach Words.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    [System.Runtime.InteropServices.GuidAttribute("20B8CEEB-B30C-4ABB-94F3-A67D2A63F964")]
    [System.Runtime.InteropServices.ComImport()]
    [System.Reflection.DefaultMemberAttribute("Words")]
    public interface IZalmeroText {
        
        /// <summary>
        /// Source has only a getter, so nothing in this interface can change it after the object is
        /// handed out.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        string Source {
            // The string comes back as a BSTR that the marshaler converts to a managed string and
            // frees.
            [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Size is a read-only int fetched from the engine on each read.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        int Size {
            // The getter returns the int by value and takes the slot after Source.
            [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// DispId 0 together with the DefaultMember attribute makes this the object's value
        /// property. The IZalmeroWords it returns is the type AddTemporaryWords accepts.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        IZalmeroWords Words {
            // The result is a wrapped interface pointer, and each read makes a separate native
            // call.
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// GetWordContext is the only method on IZalmeroText, since the other members are read-only
        /// properties. It takes an int id by value and returns a string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string GetWordContext([System.Runtime.InteropServices.InAttribute()] int ContextId);
    }

    /// <summary>
    /// This interface pairs a word with a DNSTools.ZalmeroStrings value. DefaultMember and DispId 0
    /// both point at Pronunciation, so a late-bound read of the object itself yields that
    /// collection.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    [System.Runtime.InteropServices.GuidAttribute("844D041E-F485-4281-95FA-13B086D957DC")]
    [System.Runtime.InteropServices.ComImport()]
    [System.Reflection.DefaultMemberAttribute("Pronunciation")]
    public interface IZalmeroPronunciation {
        
        /// <summary>
        /// Word is read-only and comes back as a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        string Word {
            // The BSTR is converted to a managed string and freed by the marshaler.
            [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Pronunciation returns a collection rather than a single string, so the type allows
        /// several entries for one word.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        DNSTools.ZalmeroStrings Pronunciation {
            // The getter returns a wrapped DNSTools.ZalmeroStrings interface pointer.
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    /// <summary>
    /// This collection has the same counted, indexed and enumerable shape as IZalmeroLMBuilder's
    /// Count, indexer and enumerator, but its elements are IZalmeroPronunciation objects.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    [System.Runtime.InteropServices.GuidAttribute("784A8DC1-9708-4926-AD78-820D003D7DB3")]
    [System.Runtime.InteropServices.ComImport()]
    public interface IZalmeroPronunciations : System.Collections.IEnumerable {
        
        /// <summary>
        /// Count is read from the engine on each access and pairs with the DispId 0 indexer below.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        int Count {
            // The getter returns an int by value in the first slot of this interface.
            [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Through DispId 0 the indexer is the default member, so in C# it reads as
        /// pronunciations[i]. Each element comes back as a wrapped IZalmeroPronunciation pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        IZalmeroPronunciation this[[System.Runtime.InteropServices.InAttribute()] int Index] {
            // The element is returned as an interface pointer, so no cast is needed here, unlike
            // the objects the enumerator yields.
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Same DISPID_NEWENUM pattern as the builder. foreach walks the native enumerator through
        /// the custom marshaler and yields objects to cast to IZalmeroPronunciation.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new System.Collections.IEnumerator GetEnumerator();
    }
}
