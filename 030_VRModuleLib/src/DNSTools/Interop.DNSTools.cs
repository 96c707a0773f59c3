/*
 * Declares the COM contracts through which managed code drives an external component: an
 * engine-control object, a microphone button, a voice-command object and a collection of network
 * directories, plus delegates whose signatures match the component's events. Each interface is
 * ComImport with a fixed GUID, so casting a COM object to it makes the runtime ask that object for
 * the GUID and then call through its slots. The slots follow the order in which members are
 * declared here. DispIds name the same members for late-bound IDispatch callers. Strings cross as
 * BSTRs, object parameters as VARIANTs, and enums as their underlying integers. Parameterized
 * properties that C# cannot declare are split into SpecialName get_/set_ method pairs that share
 * one DispId.
 */
namespace DNSTools
{
  using System;
  using System.Collections;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using System.CodeDom.Compiler;
  using System.Reflection;
  
  /// <summary>
  /// Casting a runtime callable wrapper to this interface fails with InvalidCastException when the
  /// COM object does not support this GUID. Because calls go through slots in declaration order,
  /// members here must not be reordered, inserted or removed. Gaps in the DispIds, such as 12 to
  /// 17, are allowed: DispIds only identify members for late binding and need not be contiguous.
  /// </summary>
  [ComImportAttribute()]
  [GuidAttribute("E366EA73-A952-44C3-A448-72553BDA9EAE")]
  public interface IZalmeroEngine : DNSTools.IZalmeroEngineControlAuto8 {
    
    /// <summary>
    /// Flags is marked Optional and marshaled as a VARIANT. A C# caller may omit it, and the
    /// compiler then supplies Type.Missing, which reaches the component as a missing-argument
    /// VARIANT rather than an empty one.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispIdAttribute(1)]
    void Register(
                [InAttribute()]
                [MarshalAsAttribute(UnmanagedType.Struct)]
                [OptionalAttribute()]
                object Flags);
    
    /// <summary>
    /// A bool without MarshalAs in a COM interface method crosses as VARIANT_BOOL, so true arrives
    /// as -1 and false as 0.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispIdAttribute(2)]
    void UnRegister(
                [InAttribute()]
                bool LockServer);
    
    /// <summary>
    /// Each read calls into the component and returns a wrapper over a COM string collection. A
    /// caller that reads the property in a loop crosses into COM on every iteration, so it can keep
    /// the result in a local instead.
    /// </summary>
    [DispIdAttribute(3)]
    DNSTools.ZalmeroStrings Speakers {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        get;
    }
    
    /// <summary>
    /// Getter and setter share DispId 4, which makes them one property under late binding. The
    /// setter copies the C# string into a BSTR that exists only for the duration of the call.
    /// </summary>
    [DispIdAttribute(4)]
    string Speaker {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        get;
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        [param: InAttribute()]
        [param: MarshalAsAttribute(UnmanagedType.BStr)]
        set;
    }
    
    /// <summary>
    /// SpeakerName is required, while SpeakerBasedOn is an optional VARIANT. It can carry a string
    /// or be omitted, in which case the compiler passes Type.Missing.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispIdAttribute(5)]
    void SpeakerCreate(
                [InAttribute()]
                [MarshalAsAttribute(UnmanagedType.BStr)]
                string SpeakerName, 
                [InAttribute()]
                [MarshalAsAttribute(UnmanagedType.Struct)]
                [OptionalAttribute()]
                object SpeakerBasedOn);
    
    /// <summary>
    /// A null SpeakerName marshals as a null BSTR pointer, not as an empty string.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispIdAttribute(6)]
    void SpeakerDelete(
                [InAttribute()]
                [MarshalAsAttribute(UnmanagedType.BStr)]
                string SpeakerName);
    
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispIdAttribute(7)]
    void SpeakerSave();
    
    /// <summary>
    /// IndexerName exposes this C# indexer as the member "Topics" for other languages and for
    /// DispId 8. From C# it is read as engine[speakerName] and yields that name's string
    /// collection. There is no setter.
    /// </summary>
    [IndexerNameAttribute("Topics")]
    [DispIdAttribute(8)]
    DNSTools.ZalmeroStrings this[
        [MarshalAsAttribute(UnmanagedType.BStr)] 
        string Speaker] {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(8)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        get;
    }
    
    [DispIdAttribute(9)]
    string Topic {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(9)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        get;
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(9)]
        [param: InAttribute()]
        [param: MarshalAsAttribute(UnmanagedType.BStr)]
        set;
    }
    
    /// <summary>
    /// None of the three strings is Optional, so every call must pass all of them. Any that is null
    /// becomes a null BSTR.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispIdAttribute(10)]
    void TopicCreate(
                [InAttribute()]
                [MarshalAsAttribute(UnmanagedType.BStr)]
                string Speaker, 
                [InAttribute()]
                [MarshalAsAttribute(UnmanagedType.BStr)]
                string Topic, 
                [InAttribute()]
                [MarshalAsAttribute(UnmanagedType.BStr)]
                string TopicBasedOn);
    
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispIdAttribute(11)]
    void TopicDelete(
                [InAttribute()]
                [MarshalAsAttribute(UnmanagedType.BStr)]
                string Speaker, 
                [InAttribute()]
                [MarshalAsAttribute(UnmanagedType.BStr)]
                string Topic);
    
    /// <summary>
    /// This property and the other read-only bool properties below have only a get slot, and each
    /// value comes back as a VARIANT_BOOL.
    /// </summary>
    [DispIdAttribute(18)]
    bool AudioSetupComplete {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(18)]
        get;
    }
    
    [DispIdAttribute(19)]
    bool SpeakerCalibrated {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(19)]
        get;
    }
    
    /// <summary>
    /// All three shorts are In/Out by reference, so the caller must initialise them before the call
    /// and reads the callee's values afterwards. For example: short a = 0, b = 0, c = 0;
    /// GetEngineVersion(ref a, ref b, ref c). The three locals then hold whatever the component
    /// wrote.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispIdAttribute(22)]
    void GetEngineVersion(
                [InAttribute()]
                [OutAttribute()]
                ref short MajorNum, 
                [InAttribute()]
                [OutAttribute()]
                ref short MinorNum, 
                [InAttribute()]
                [OutAttribute()]
                ref short BuildNum);
    
    [DispIdAttribute(27)]
    bool SpeakerModified {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(27)]
        get;
    }
    
    /// <summary>
    /// Both strings are required BSTRs. Neither is Optional.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispIdAttribute(30)]
    void SpeakerTopicSelect(
                [InAttribute()]
                [MarshalAsAttribute(UnmanagedType.BStr)]
                string Speaker, 
                [InAttribute()]
                [MarshalAsAttribute(UnmanagedType.BStr)]
                string Topic);
    
    /// <summary>
    /// SpecialName plus the get_ prefix makes this a read-only parameterized property under DispId
    /// 104. Reserved is not Optional, so a C# caller must pass something. Passing null sends
    /// VT_EMPTY, and passing Type.Missing sends a missing-argument VARIANT.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [SpecialNameAttribute()]
    [DispIdAttribute(104)]
    bool get_SpeakerTrained(
                [InAttribute()]
                [MarshalAsAttribute(UnmanagedType.Struct)]
                object Reserved);
    
    /// <summary>
    /// The dialog enum goes in and the status enum comes back, each marshaled as its underlying
    /// integer value.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispIdAttribute(105)]
    DNSTools.ZalmeroDlgStatusConstants DlgStatusGet(
                [InAttribute()]
                DNSTools.ZalmeroDialogConstants Dialog);
    
    /// <summary>
    /// The parent window handle is taken as a 32-bit int, so a handle held as IntPtr has to be
    /// converted before the call. Data and Flags are both optional VARIANTs and may be left out.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispIdAttribute(106)]
    void DlgShow(
                [InAttribute()]
                DNSTools.ZalmeroDialogConstants Dialog, 
                [InAttribute()]
                int hWndParent, 
                [InAttribute()]
                [MarshalAsAttribute(UnmanagedType.Struct)]
                [OptionalAttribute()]
                object Data, 
                [InAttribute()]
                [MarshalAsAttribute(UnmanagedType.Struct)]
                [OptionalAttribute()]
                object Flags);
    
    [DispIdAttribute(107)]
    bool EngineRunning {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(107)]
        get;
    }
    
    /// <summary>
    /// There is no matching set_ method, so this parameterized property is read-only. The language
    /// comes back as an enum value.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [SpecialNameAttribute()]
    [DispIdAttribute(203)]
    DNSTools.ZalmeroLanguageConstants get_SpeakerLanguage(
                [InAttribute()]
                [MarshalAsAttribute(UnmanagedType.BStr)]
                string Speaker);
    
    /// <summary>
    /// Paired with set_CompatibilityModule under the same DispId 206, so a late-bound caller sees
    /// one property indexed by module and window handle.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [SpecialNameAttribute()]
    [DispIdAttribute(206)]
    bool get_CompatibilityModule(
                [InAttribute()]
                DNSTools.ZalmeroCompatibilityModuleConstants eModule, 
                [InAttribute()]
                int hWndApp);
    
    /// <summary>
    /// Following the COM property-put layout, the index arguments (eModule, hWndApp) come first and
    /// the new value, Enable, comes last. Swapping that order would misalign the parameters in the
    /// slot.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [SpecialNameAttribute()]
    [DispIdAttribute(206)]
    void set_CompatibilityModule(
                            [InAttribute()]
                            DNSTools.ZalmeroCompatibilityModuleConstants eModule, 
                            [InAttribute()]
                            int hWndApp, 
                            [InAttribute()]
                            bool Enable);
    
    /// <summary>
    /// The result is a VARIANT, which the runtime unboxes into a matching CLR object. A VT_I4
    /// arrives as a boxed int and a VT_BSTR as a string, so callers cast according to the option
    /// they read.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [SpecialNameAttribute()]
    [DispIdAttribute(207)]
    [return: MarshalAsAttribute(UnmanagedType.Struct)]
    object get_Option(
                [InAttribute()]
                DNSTools.ZalmeroEngineOptionConstants Option);
    
    /// <summary>
    /// Shares DispId 207 with get_Option. Value is boxed into a VARIANT whose type follows the CLR
    /// type passed: an int becomes VT_I4 and a string becomes VT_BSTR.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [SpecialNameAttribute()]
    [DispIdAttribute(207)]
    void set_Option(
                            [InAttribute()]
                            DNSTools.ZalmeroEngineOptionConstants Option, 
                            [InAttribute()]
                            [MarshalAsAttribute(UnmanagedType.Struct)]
                            object Value);
    
    /// <summary>
    /// Another read-write BSTR property. Getter and setter share DispId 210.
    /// </summary>
    [DispIdAttribute(210)]
    string SpeakerDirectory {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(210)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        get;
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(210)]
        [param: InAttribute()]
        [param: MarshalAsAttribute(UnmanagedType.BStr)]
        set;
    }
    
    /// <summary>
    /// A read-only parameterized property keyed by a directory path string. It returns a string
    /// collection through a COM interface pointer.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [SpecialNameAttribute()]
    [DispIdAttribute(211)]
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    DNSTools.ZalmeroStrings get_SpeakersInDirectory(
                [InAttribute()]
                [MarshalAsAttribute(UnmanagedType.BStr)]
                string SpeakerDirectoryPath);
    
    /// <summary>
    /// Takes no arguments and returns nothing, so any failure surfaces only as an exception raised
    /// from the returned HRESULT.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispIdAttribute(212)]
    void SpeakerClose();
    
    /// <summary>
    /// The returned BSTR is copied into a managed string, and the marshaler then frees the native
    /// copy.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispIdAttribute(214)]
    [return: MarshalAsAttribute(UnmanagedType.BStr)]
    string DictationSourceNameGet(
                [InAttribute()]
                DNSTools.ZalmeroDictationSourceConstants DictationSource);
    
    /// <summary>
    /// Unlike SpeakerCreate, every argument here is required, and the dictation source is passed as
    /// an enum rather than a VARIANT.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispIdAttribute(215)]
    void SpeakerCreateWithDictationSource(
                [InAttribute()]
                [MarshalAsAttribute(UnmanagedType.BStr)]
                string SpeakerName, 
                [InAttribute()]
                DNSTools.ZalmeroDictationSourceConstants DictationSource, 
                [InAttribute()]
                [MarshalAsAttribute(UnmanagedType.BStr)]
                string TopicBasedOn);
    
    /// <summary>
    /// Takes the same pair of names as SpeakerTopicSelect plus a dictation-source enum value.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispIdAttribute(216)]
    void SpeakerTopicDictationSourceSelect(
                [InAttribute()]
                [MarshalAsAttribute(UnmanagedType.BStr)]
                string Speaker, 
                [InAttribute()]
                [MarshalAsAttribute(UnmanagedType.BStr)]
                string Topic, 
                [InAttribute()]
                DNSTools.ZalmeroDictationSourceConstants DictationSource);
    
    /// <summary>
    /// Speaker is an optional VARIANT, so the method can be called with only the dictation-source
    /// value.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispIdAttribute(217)]
    void DictationSourceCreate(
                [InAttribute()]
                DNSTools.ZalmeroDictationSourceConstants DictationSource, 
                [InAttribute()]
                [MarshalAsAttribute(UnmanagedType.Struct)]
                [OptionalAttribute()]
                object Speaker);
    
    /// <summary>
    /// Read-write enum property. Both accessors use DispId 220 and pass the value as an integer.
    /// </summary>
    [DispIdAttribute(220)]
    DNSTools.ZalmeroDictationSourceConstants DictationSource {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(220)]
        get;
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(220)]
        [param: InAttribute()]
        set;
    }
    
    /// <summary>
    /// Reads an option as a VARIANT in the same way as get_Option, but is keyed by a separate enum
    /// and shares DispId 221 with set_RoamingUserOption.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [SpecialNameAttribute()]
    [DispIdAttribute(221)]
    [return: MarshalAsAttribute(UnmanagedType.Struct)]
    object get_RoamingUserOption(
                [InAttribute()]
                DNSTools.ZalmeroRoamingUserOptionConstants Option);
    
    /// <summary>
    /// The index argument comes first and the value last, matching the property-put layout used by
    /// set_Option.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [SpecialNameAttribute()]
    [DispIdAttribute(221)]
    void set_RoamingUserOption(
                            [InAttribute()]
                            DNSTools.ZalmeroRoamingUserOptionConstants Option, 
                            [InAttribute()]
                            [MarshalAsAttribute(UnmanagedType.Struct)]
                            object Value);
    
    [DispIdAttribute(227)]
    bool SpeakerLMECompleted {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(227)]
        get;
    }
    
    /// <summary>
    /// Both arguments are optional VARIANTs. A call with no arguments sends two missing-argument
    /// VARIANTs and leaves the component to choose what to test.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [SpecialNameAttribute()]
    [DispIdAttribute(228)]
    bool get_SpeakerDictationSourceTrained(
                [InAttribute()]
                [MarshalAsAttribute(UnmanagedType.Struct)]
                [OptionalAttribute()]
                object Speaker, 
                [InAttribute()]
                [MarshalAsAttribute(UnmanagedType.Struct)]
                [OptionalAttribute()]
                object DictationSource);
    
    /// <summary>
    /// Speaker is an optional VARIANT, so the call can be made with no arguments at all.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [SpecialNameAttribute()]
    [DispIdAttribute(232)]
    bool get_SpeakerIsRoamingUserCache(
                [InAttribute()]
                [MarshalAsAttribute(UnmanagedType.Struct)]
                [OptionalAttribute()]
                object Speaker);
    
    /// <summary>
    /// Returns the directory collection declared below. Its GetEnumerator lets the result be walked
    /// with foreach.
    /// </summary>
    [DispIdAttribute(233)]
    DNSTools.IZalmeroNetworkDirectories RoamingUserNetworkDirectories {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(233)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        get;
    }
    
    [DispIdAttribute(239)]
    bool IsBusy {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(239)]
        get;
    }
    
    /// <summary>
    /// Read-write enum property. Both accessors use DispId 243.
    /// </summary>
    [DispIdAttribute(243)]
    DNSTools.ZalmeroRecognitionModeConstants RecognitionMode {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(243)]
        get;
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(243)]
        [param: InAttribute()]
        set;
    }
    
    /// <summary>
    /// Takes no arguments. UnloadCompatibilityModules, declared next, is its counterpart.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispIdAttribute(244)]
    void LoadCompatibilityModules();
    
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispIdAttribute(245)]
    void UnloadCompatibilityModules();
    
    /// <summary>
    /// The three ints describe the audio that is pushed later. As a worked case, 1 channel at 16000
    /// samples per second and 16 bits per sample gives 2 bytes per sample, which is 32000 bytes per
    /// second.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispIdAttribute(247)]
    void AudioSourceEnable(
                [InAttribute()]
                int Channels, 
                [InAttribute()]
                int SamplesPerSecond, 
                [InAttribute()]
                int BitsPerSample);
    
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispIdAttribute(248)]
    void AudioSourceDisable();
    
    /// <summary>
    /// ref byte passes the address of a single byte. A caller passes ref array[0], the array stays
    /// pinned for the call, and the callee reads BufferSize bytes from that address, so BufferSize
    /// must not exceed the bytes that follow it. At the example rate above, 100 ms of audio is 3200
    /// bytes.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispIdAttribute(249)]
    void AudioSourcePushData(
                [InAttribute()]
                ref byte Buffer, 
                [InAttribute()]
                uint BufferSize, 
                [InAttribute()]
                bool EndOfData);
  }
  
  /// <summary>
  /// Embedded interop type for the microphone button. It extends IZalmeroMicBtnObsolete, so the
  /// inherited members come first in the vtable.
  /// </summary>
  [ComImportAttribute()]
  [GuidAttribute("12212BCA-F242-4168-A982-F083E4F94D86")]
  public interface IZalmeroMicBtn : DNSTools.IZalmeroMicBtnObsolete {
    
    /// <summary>
    /// Read-write enum property under DispId 2. The getter slot precedes the setter slot.
    /// </summary>
    [DispIdAttribute(2)]
    DNSTools.ZalmeroMicStateConstants MicState {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        get;
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        [param: InAttribute()]
        set;
    }
    
    /// <summary>
    /// Flags is an optional VARIANT and may be omitted.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispIdAttribute(5)]
    void Register(
                [InAttribute()]
                [MarshalAsAttribute(UnmanagedType.Struct)]
                [OptionalAttribute()]
                object Flags);
    
    /// <summary>
    /// Takes no arguments, unlike the engine's UnRegister, which takes a bool.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispIdAttribute(6)]
    void UnRegister();
  }
  
  /// <summary>
  /// Extends IEnumerable, so a wrapper cast to this interface can be passed anywhere an IEnumerable
  /// is expected.
  /// </summary>
  [ComImportAttribute()]
  [DefaultMemberAttribute("Item")]
  [GuidAttribute("3B6C4C53-4B9D-4EBE-9269-6EE384B5FAC9")]
  public interface IZalmeroNetworkDirectories : System.Collections.IEnumerable {
    
    /// <summary>
    /// DispId -4 is the standard DISPID_NEWENUM. The custom marshaler wraps the IEnumVARIANT the
    /// component returns in a managed IEnumerator, which is what lets foreach run over the
    /// collection. The new modifier hides IEnumerable.GetEnumerator so that this marshaled version
    /// is called.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispIdAttribute(-4)]
    [return: MarshalAsAttribute(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cu" +
        "stomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
        "a")]
    new System.Collections.IEnumerator GetEnumerator();
    
    /// <summary>
    /// Its slot comes after GetEnumerator's because of declaration order, so any member added to
    /// this interface must be declared after Add.
    /// </summary>
    void Add(DNSTools.ZalmeroNetworkDirectory Directory);
  }
  
  /// <summary>
  /// Like the other ComImport interfaces, the declaration order below fixes the slot order.
  /// </summary>
  [ComImportAttribute()]
  [GuidAttribute("E738FEF8-9EAD-4A15-8ED2-63060278BD72")]
  public interface IZalmeroVoiceCommand : DNSTools.IZalmeroVoiceCmdAuto {
    
    /// <summary>
    /// Site is a required BSTR. Flags is an optional VARIANT that becomes Type.Missing when
    /// omitted.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispIdAttribute(1610743808)]
    void Register(
                [InAttribute()]
                [MarshalAsAttribute(UnmanagedType.BStr)]
                string Site, 
                [InAttribute()]
                [MarshalAsAttribute(UnmanagedType.Struct)]
                [OptionalAttribute()]
                object Flags);
    
    /// <summary>
    /// ErrString is out-only, so any incoming value is ignored. The callee allocates the BSTR, and
    /// the marshaler copies it into a string and frees the native copy. The int result is passed
    /// back to the caller unchanged.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispIdAttribute(1)]
    int CheckScript(
                [InAttribute()]
                [MarshalAsAttribute(UnmanagedType.BStr)]
                string Script, 
                [MarshalAsAttribute(UnmanagedType.BStr)]
                out string ErrString);
    
    /// <summary>
    /// The script text and the integer ID are both required and go in only. Nothing is returned.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispIdAttribute(2)]
    void ExecuteScript(
                [InAttribute()]
                [MarshalAsAttribute(UnmanagedType.BStr)]
                string Script, 
                [InAttribute()]
                int ID);
    
    /// <summary>
    /// Takes no arguments and returns nothing.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispIdAttribute(7)]
    void UnRegister();
  }
  
  /// <summary>
  /// Delegate _DZalmeroDictCustomEvents_GetChangesEventHandler
  /// </summary>
  public delegate void _DZalmeroDictCustomEvents_GetChangesEventHandler(
            [InAttribute()]
            [OutAttribute()]
            ref bool HaveChanges, 
            [InAttribute()]
            [OutAttribute()]
            ref int Start, 
            [InAttribute()]
            [OutAttribute()]
            ref int NumChars, 
            [InAttribute()]
            [OutAttribute()]
            [MarshalAsAttribute(UnmanagedType.BStr)]
            ref string Text, 
            [InAttribute()]
            [OutAttribute()]
            ref int SelStart, 
            [InAttribute()]
            [OutAttribute()]
            ref int SelNumChars, 
            [InAttribute()]
            [OutAttribute()]
            ref int VisibleStart, 
            [InAttribute()]
            [OutAttribute()]
            ref int VisibleNumChars);
  
  /// <summary>
  /// Delegate _DZalmeroDictCustomEvents_MakeChangesEventHandler
  /// </summary>
  public delegate void _DZalmeroDictCustomEvents_MakeChangesEventHandler(
            [InAttribute()]
            [OutAttribute()]
            ref int Start, 
            [InAttribute()]
            [OutAttribute()]
            ref int NumChars, 
            [InAttribute()]
            [OutAttribute()]
            [MarshalAsAttribute(UnmanagedType.BStr)]
            ref string Text, 
            [InAttribute()]
            [OutAttribute()]
            ref int SelStart, 
            [InAttribute()]
            [OutAttribute()]
            ref int SelNumChars);
  
  /// <summary>
  /// Delegate _DZalmeroDictCustomEvents_PlaybackBeginningEventHandler
  /// </summary>
  public delegate void _DZalmeroDictCustomEvents_PlaybackBeginningEventHandler();
  
  /// <summary>
  /// Delegate _DZalmeroDictCustomEvents_PlaybackNowPlayingEventHandler
  /// </summary>
  public delegate void _DZalmeroDictCustomEvents_PlaybackNowPlayingEventHandler(
            [InAttribute()]
            [OutAttribute()]
            [MarshalAsAttribute(UnmanagedType.Interface)]
            ref DNSTools.ZalmeroNowPlayingInfos PlayInfos);
  
  /// <summary>
  /// Delegate _DZalmeroDictCustomEvents_PlaybackStoppedEventHandler
  /// </summary>
  public delegate void _DZalmeroDictCustomEvents_PlaybackStoppedEventHandler();
  
  /// <summary>
  /// Delegate _DZalmeroEngineControlEvents_DialogClosedEventHandler
  /// </summary>
  public delegate void _DZalmeroEngineControlEvents_DialogClosedEventHandler(
            [InAttribute()]
            [OutAttribute()]
            ref DNSTools.ZalmeroDialogConstants Dialog, 
            [InAttribute()]
            [OutAttribute()]
            ref int ExitCode);
  
  /// <summary>
  /// Delegate _DZalmeroEngineControlEvents_SpeakerChangedEventHandler
  /// </summary>
  public delegate void _DZalmeroEngineControlEvents_SpeakerChangedEventHandler();
  
  /// <summary>
  /// Delegate _DZalmeroEngineControlEvents_SpeakerClosingEventHandler
  /// </summary>
  public delegate void _DZalmeroEngineControlEvents_SpeakerClosingEventHandler();
  
  /// <summary>
  /// Delegate _DZalmeroEngineControlEvents_UtteranceBeginEventHandler
  /// </summary>
  public delegate void _DZalmeroEngineControlEvents_UtteranceBeginEventHandler();
  
  /// <summary>
  /// Delegate _DZalmeroEngineControlEvents_UtteranceEndEventHandler
  /// </summary>
  public delegate void _DZalmeroEngineControlEvents_UtteranceEndEventHandler();
}
