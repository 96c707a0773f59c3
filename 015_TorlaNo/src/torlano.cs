/*
 * Declares the .NET side of two COM objects, a vocabulary tool and a vocabulary identifier. Their
 * method bodies are extern, and the runtime forwards each call to the COM object under the
 * dispatch ids that match the method interfaces. For events, each EventProvider wraps the object's
 * IConnectionPointContainer and looks up one connection point on the first subscription. It then
 * advises a new SinkHelper for every handler added, and each sink passes COM callbacks to the
 * single delegate it holds. Removing the last sink releases the connection point, so the next
 * subscription starts over from Init. The enums and delegates supply the constants and callback
 * signatures these types use.
 */
namespace TorlaNo {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// CoClass names TorlaNoClass as the class to create. This interface joins the method, internal
    /// and event interfaces into one type.
    /// </summary>
    [GuidAttribute("8D894876-7F6B-11d3-9803-00805F8C0BD5")]
    [global::System.Runtime.InteropServices.CoClassAttribute(typeof(TorlaNoClass))]
    [TypeLibTypeAttribute(((short)(2)))]
    public interface TorlaNo : ITorlaNo, IZalmeroInternalVocTools, _DTorlaNoEvents_Event {
    }
    

    ///Summary:    Provides access to the vocabulary tools.
    [ComImportAttribute()]
    [GuidAttribute("1A2108C9-705F-4718-9F11-C1115BE3D041")]
    [TypeLibTypeAttribute(((short)(2)))]
    [ComSourceInterfaces("TorlaNo._DTorlaNoEvents\x0\x0")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class TorlaNoClass : ITorlaNo, TorlaNo, _DTorlaNoEvents_Event, IZalmeroInternalVocTools {
        
        /// <summary>
        /// The DispId on each class member must equal the one on ITorlaNo. ITorlaNo.Initialize has no
        /// defaults, so callers through the interface must pass both strings.
        /// </summary>
        [DispIdAttribute(1610743808)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Initialize([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Speaker = "", [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Vocabulary = "");
        
        /// <summary>
        /// BaseVocabulary defaults to an empty string only on this class declaration.
        /// ITorlaNo.Initialize2 has no defaults, so callers through the interface must pass all
        /// three strings. Each string is marshalled as a BStr.
        /// </summary>
        [DispIdAttribute(1610743809)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Initialize2([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Speaker, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Vocabulary, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string BaseVocabulary = "");
        
        /// <summary>
        /// ParentWindow is an OLE_HANDLE carried as an int. The class defaults it to 0 but the
        /// interface does not. The bool returned is whatever the COM object reports for this call.
        /// </summary>
        [DispIdAttribute(1610743810)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool InitializeWithUI([InAttribute()] [ComAliasNameAttribute("stdole.OLE_HANDLE")] int ParentWindow = 0);
        
        /// <summary>
        /// Takes no arguments and uses the same dispatch id, 1610743811, as ITorlaNo.Uninitialize,
        /// so early-bound and late-bound calls reach the same member.
        /// </summary>
        [DispIdAttribute(1610743811)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Uninitialize();
        
        /// <summary>
        /// The result is marshalled as a bare IUnknown, so the caller receives a plain object and
        /// must cast it to the interface it needs. Flag 65 hides and restricts the member in type
        /// library browsers.
        /// </summary>
        [DispIdAttribute(1610743820)]
        [TypeLibFuncAttribute(((short)(65)))]
        [return: MarshalAsAttribute(UnmanagedType.IUnknown)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object GetZalmeroSP();
        
        /// <summary>
        /// The dispatch ids jump from 1610743811 to 1610743820 and then to 1610743824, so
        /// late-bound callers must use these exact numbers rather than counting up from Initialize.
        /// </summary>
        [DispIdAttribute(1610743824)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Stop();
        
        /// <summary>
        /// This member has no DispId here. IZalmeroInternalVocTools gives it 1610743808, which
        /// Initialize also uses, because dispatch ids are scoped per interface.
        /// </summary>
        [TypeLibFuncAttribute(((short)(65)))]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetLmoQueueSize([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Speaker = "", [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Vocabulary = "");
        
        /// <summary>
        /// The runtime supplies the add and remove accessors for all five events. They carry no
        /// DispId here, because their ids are declared on _DTorlaNoEvents_Event, and their handler
        /// types are the _DTorlaNoEvents delegates near the end of the file.
        /// </summary>
        public virtual extern event _DTorlaNoEvents_OnStartEventHandler OnStart;
        
        public virtual extern event _DTorlaNoEvents_OnFinishEventHandler OnFinish;
        
        public virtual extern event _DTorlaNoEvents_OnProgressEventHandler OnProgress;
        
        public virtual extern event _DTorlaNoEvents_OnWarningEventHandler OnWarning;
        
        /// <summary>
        /// OnDisconnect takes no arguments, unlike the other four events, which all pass at least a
        /// Func code.
        /// </summary>
        public virtual extern event _DTorlaNoEvents_OnDisconnectEventHandler OnDisconnect;
    }
    
    /// <summary>
    /// Joins the identifier's method interface and event interface into one type. CoClassAttribute
    /// links it to ZalmeroVocIdentifierClass, and TypeLibType 2 is the FCanCreate flag.
    /// </summary>
    [GuidAttribute("F53C5E96-0FBE-4D6B-928C-C506C7305DA1")]
    [global::System.Runtime.InteropServices.CoClassAttribute(typeof(ZalmeroVocIdentifierClass))]
    [TypeLibTypeAttribute(((short)(2)))]
    public interface ZalmeroVocIdentifier : IZalmeroVocIdentifier, _DZalmeroVocIdentifierEvents_Event {
    }
    

    ///Summary:    Identifies what vocabulary to choose for a given set of documents.
    [ComImportAttribute()]
    [GuidAttribute("F53C5E96-0FBE-4D6B-928C-C506C7305DA1")]
    [TypeLibTypeAttribute(((short)(2)))]
    [ComSourceInterfaces("TorlaNo._DZalmeroVocIdentifierEvents\x0\x0")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class ZalmeroVocIdentifierClass : IZalmeroVocIdentifier, ZalmeroVocIdentifier, _DZalmeroVocIdentifierEvents_Event {
        
        /// <summary>
        /// FileList crosses to COM as an interface pointer. The BStr result comes back as a .NET
        /// string. This interface numbers its methods from 1610743809 rather than 1610743808, and
        /// the class must keep that id.
        /// </summary>
        [DispIdAttribute(1610743809)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        public virtual extern string IdentifyVocabulary([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] global::DNSTools.ZalmeroStrings FileList);
        
        [DispIdAttribute(1610743810)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Stop();
        
        /// <summary>
        /// The identifier raises only three events, start, finish and progress, with no warning or
        /// disconnect event, so its event types are separate from the TorlaNo ones even where the
        /// names match.
        /// </summary>
        public virtual extern event _DZalmeroVocIdentifierEvents_OnStartEventHandler OnStart;
        
        public virtual extern event _DZalmeroVocIdentifierEvents_OnFinishEventHandler OnFinish;
        
        public virtual extern event _DZalmeroVocIdentifierEvents_OnProgressEventHandler OnProgress;
    }
    
    /// <summary>
    /// Has no members here. _DTorlaNoEvents_SinkHelper implements it, and that sink object is what
    /// the EventProvider hands to Advise. TypeLibType 4096 is FDispatchable.
    /// </summary>
    [GuidAttribute("843FDE46-810F-4FEC-A1A8-DADACCA14A28")]
    [TypeLibTypeAttribute(((short)(4096)))]
    public interface _DTorlaNoEvents {
    }
    

    ///Summary:    Event interface for connection to the COM events
    [GuidAttribute("1A35103D-7299-4183-93F7-B7AD850F8527")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibTypeAttribute(((short)(4096)))]
    public interface _DTorlaNoEvents_Event {
        
        /// <summary>
        /// Event ids run up by one, from 1610743808 for OnStart through 1610743812 for
        /// OnDisconnect. They reuse numbers from ITorlaNo's methods, which is allowed because each
        /// interface has its own id space.
        /// </summary>
        [DispIdAttribute(1610743808)]
        event _DTorlaNoEvents_OnStartEventHandler OnStart;
        
        [DispIdAttribute(1610743809)]
        event _DTorlaNoEvents_OnFinishEventHandler OnFinish;
        
        [DispIdAttribute(1610743810)]
        event _DTorlaNoEvents_OnProgressEventHandler OnProgress;
        
        [DispIdAttribute(1610743811)]
        event _DTorlaNoEvents_OnWarningEventHandler OnWarning;
        
        [DispIdAttribute(1610743812)]
        event _DTorlaNoEvents_OnDisconnectEventHandler OnDisconnect;
    }
    
    /// <summary>
    /// Carries no GUID attribute, unlike _DTorlaNoEvents. _DZalmeroVocIdentifierEvents_SinkHelper
    /// implements it, and its sinks are advised on the identifier's connection point.
    /// </summary>
    [TypeLibTypeAttribute(((short)(4096)))]
    public interface _DZalmeroVocIdentifierEvents {
    }
    

    ///Summary:    Event interface for connection to the COM events
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
    [GuidAttribute("AB84E172-845F-4E4F-9C83-3C6ED7247FF4")]
    [TypeLibTypeAttribute(((short)(4096)))]
    public interface _DZalmeroVocIdentifierEvents_Event {
        
        /// <summary>
        /// The three identifier events take ids 1610743808 to 1610743810 in the order start,
        /// finish, progress.
        /// </summary>
        [DispIdAttribute(1610743808)]
        event _DZalmeroVocIdentifierEvents_OnStartEventHandler OnStart;
        
        [DispIdAttribute(1610743809)]
        event _DZalmeroVocIdentifierEvents_OnFinishEventHandler OnFinish;
        
        [DispIdAttribute(1610743810)]
        event _DZalmeroVocIdentifierEvents_OnProgressEventHandler OnProgress;
    }
    

    ///Summary:    Sink helper is a _DTorlaNoEvents implementation.
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    public sealed class _DTorlaNoEvents_SinkHelper : _DTorlaNoEvents {
        
        /// <summary>
        /// Holds the cookie that IConnectionPoint.Advise returned for this sink. The remove
        /// accessor passes it to Unadvise. It stays 0 until the add accessor stores it.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Each sink the EventProvider creates has exactly one of these five delegate fields set,
        /// the one for the event being subscribed. The other four stay null.
        /// </summary>
        public _DTorlaNoEvents_OnStartEventHandler m_OnStartDelegate;
        
        public _DTorlaNoEvents_OnFinishEventHandler m_OnFinishDelegate;
        
        public _DTorlaNoEvents_OnProgressEventHandler m_OnProgressDelegate;
        
        public _DTorlaNoEvents_OnWarningEventHandler m_OnWarningDelegate;
        
        public _DTorlaNoEvents_OnDisconnectEventHandler m_OnDisconnectDelegate;
        
        /// <summary>
        /// Every sink is advised on the same connection point, so each one receives every callback
        /// the source fires. The null check makes sinks that were created for other events ignore
        /// OnStart. The value a reaches the handler as Func.
        /// </summary>
        public void OnStart(short a) {
            if ((this.m_OnStartDelegate != null)) {
                this.m_OnStartDelegate(a);
            }
        }
        
        /// <summary>
        /// Forwards a and b to the handler as Func and Success.
        /// </summary>
        public void OnFinish(short a, bool b) {
            if ((this.m_OnFinishDelegate != null)) {
                this.m_OnFinishDelegate(a, b);
            }
        }
        
        /// <summary>
        /// Forwards a, b and c as Func, Percentage and Position.
        /// </summary>
        public void OnProgress(short a, int b, int c) {
            if ((this.m_OnProgressDelegate != null)) {
                this.m_OnProgressDelegate(a, b, c);
            }
        }
        
        /// <summary>
        /// The argument order differs from the other events: a is Type, b is Func and c is the
        /// string Param.
        /// </summary>
        public void OnWarning(short a, short b, string c) {
            if ((this.m_OnWarningDelegate != null)) {
                this.m_OnWarningDelegate(a, b, c);
            }
        }
        
        /// <summary>
        /// Takes no arguments. The call only reaches a handler if this sink was created for
        /// OnDisconnect.
        /// </summary>
        public void OnDisconnect() {
            if ((this.m_OnDisconnectDelegate != null)) {
                this.m_OnDisconnectDelegate();
            }
        }
        
        /// <summary>
        /// Only code in this assembly can create sinks. The constructor sets the cookie to 0 and
        /// every delegate to null, which are the defaults the runtime would give anyway.
        /// </summary>
        internal _DTorlaNoEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_OnStartDelegate = null;
            this.m_OnFinishDelegate = null;
            this.m_OnProgressDelegate = null;
            this.m_OnWarningDelegate = null;
            this.m_OnDisconnectDelegate = null;
        }
    }
    

    ///Summary:    EventProvider is a _DTorlaNoEvents_Event implementation.
    internal sealed partial class _DTorlaNoEvents_EventProvider : _DTorlaNoEvents_Event, IDisposable {
        
        /// <summary>
        /// Set once by the constructor and read only by Init, to look up the connection point.
        /// </summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Holds the sinks for all five events in one list. It is null before the first
        /// subscription and again after the last removal. Its count decides whether remove keeps or
        /// releases the connection point.
        /// </summary>
        private global::System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// A null value means no connection is set up, which makes the next add accessor call Init
        /// first.
        /// </summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Init runs only inside an add accessor while the lock is held. It asks the container for
        /// the connection point whose interface id is built from the byte array, then starts a new
        /// empty sink list. If FindConnectionPoint throws, neither field is assigned, and the next
        /// add tries again.
        /// </summary>
        private void Init() {
            global::System.Runtime.InteropServices.ComTypes.IConnectionPoint tmpConnectionPoint = null;
            global::System.Guid tmpIID = new System.Guid(new byte[] {
                        18,
                        133,
                        246,
                        22,
                        178,
                        31,
                        175,
                        73,
                        141,
                        71,
                        188,
                        40,
                        14,
                        15,
                        14,
                        155});
            // FindConnectionPoint takes the interface id by ref, as the ComTypes signature
            // requires, so the local copy is passed rather than a constant.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);
            this.m_ConnectionPoint = ((global::System.Runtime.InteropServices.ComTypes.IConnectionPoint)(tmpConnectionPoint));
            // Init runs only when m_ConnectionPoint is null, so any previous list was already set
            // to null by the last removal. The list therefore always starts empty here.
            this.m_aEventSinkHelpers = new global::System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Both accessors lock on this provider, so adding or removing handlers for any of its
        /// events runs one at a time and never interleaves with list or connection changes.
        /// </summary>
        public event _DTorlaNoEvents_OnStartEventHandler OnStart {
            add {
                // The matching Monitor.Exit sits in finally, so an exception from Init or Advise
                // still releases the lock.
                System.Threading.Monitor.Enter(this);
                try {
                    if ((this.m_ConnectionPoint == null)) {
                        this.Init();
                    }
                    // Each handler gets its own sink and its own Advise call. Two handlers
                    // therefore mean two advised connections with two cookies, and the source
                    // calls each sink separately.
                    _DTorlaNoEvents_SinkHelper _SinkHelper = new _DTorlaNoEvents_SinkHelper();
                    int cookie = 0;
                    // Advise runs before the cookie and delegate are stored. If Advise throws, the
                    // sink is never added to the list. A callback that arrives before the delegate
                    // is set finds it null and is dropped.
                    this.m_ConnectionPoint.Advise(_SinkHelper, out cookie);
                    _SinkHelper.m_dwCookie = cookie;
                    _SinkHelper.m_OnStartDelegate = value;
                    // Adding the sink to the list is what lets remove find it later and get its
                    // cookie for Unadvise.
                    this.m_aEventSinkHelpers.Add(_SinkHelper);
                }
                finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove {
                System.Threading.Monitor.Enter(this);
                try {
                    // A null list means nothing is subscribed, so removing a handler is then a
                    // no-op.
                    if ((this.m_aEventSinkHelpers != null)) {
                        // The count is read once before the loop. Every match ends the loop with
                        // break, so RemoveAt never shifts elements under a later iteration.
                        int len = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; (i < len); i = (i + 1)) {
                            _DTorlaNoEvents_SinkHelper _SinkHelper = ((_DTorlaNoEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                            // Delegate.Equals compares target and method, so passing the same
                            // method group again matches it. Only the first matching sink is
                            // removed, so a handler added twice must be removed twice. No match
                            // leaves everything unchanged.
                            if (((_SinkHelper.m_OnStartDelegate != null) 
                                        && (_SinkHelper.m_OnStartDelegate.Equals(value) != false))) {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(_SinkHelper.m_dwCookie);
                                // A len greater than 1 means other sinks, for this event or any
                                // other, are still advised, so the connection point is kept. For
                                // example, with one OnStart and one OnProgress sink, len is 2;
                                // removing OnStart breaks here and OnProgress keeps receiving
                                // calls.
                                if ((len > 1)) {
                                    break;
                                }
                                // Reached only when len was 1, so the list is now empty. The
                                // runtime wrapper's reference to the connection point is released
                                // and both fields are set to null, which makes the next add run
                                // Init again.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                    }
                }
                finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Works the same way as OnStart, but the sink stores m_OnFinishDelegate. Because the sink
        /// list is shared, removing the last OnFinish handler keeps the connection open while
        /// handlers for other events remain.
        /// </summary>
        public event _DTorlaNoEvents_OnFinishEventHandler OnFinish {
            add {
                System.Threading.Monitor.Enter(this);
                try {
                    if ((this.m_ConnectionPoint == null)) {
                        this.Init();
                    }
                    _DTorlaNoEvents_SinkHelper _SinkHelper = new _DTorlaNoEvents_SinkHelper();
                    int cookie = 0;
                    // As with OnStart, this Advise creates a separate connection and cookie for
                    // this single handler.
                    this.m_ConnectionPoint.Advise(_SinkHelper, out cookie);
                    _SinkHelper.m_dwCookie = cookie;
                    _SinkHelper.m_OnFinishDelegate = value;
                    this.m_aEventSinkHelpers.Add(_SinkHelper);
                }
                finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove {
                System.Threading.Monitor.Enter(this);
                try {
                    if ((this.m_aEventSinkHelpers != null)) {
                        int len = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; (i < len); i = (i + 1)) {
                            _DTorlaNoEvents_SinkHelper _SinkHelper = ((_DTorlaNoEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                            if (((_SinkHelper.m_OnFinishDelegate != null) 
                                        && (_SinkHelper.m_OnFinishDelegate.Equals(value) != false))) {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(_SinkHelper.m_dwCookie);
                                // The count covers sinks for all five events, not only OnFinish
                                // ones.
                                if ((len > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                    }
                }
                finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Works the same way as OnStart, but the sink stores m_OnProgressDelegate. The handler
        /// receives Func, Percentage and Position.
        /// </summary>
        public event _DTorlaNoEvents_OnProgressEventHandler OnProgress {
            add {
                System.Threading.Monitor.Enter(this);
                try {
                    if ((this.m_ConnectionPoint == null)) {
                        this.Init();
                    }
                    _DTorlaNoEvents_SinkHelper _SinkHelper = new _DTorlaNoEvents_SinkHelper();
                    int cookie = 0;
                    this.m_ConnectionPoint.Advise(_SinkHelper, out cookie);
                    _SinkHelper.m_dwCookie = cookie;
                    _SinkHelper.m_OnProgressDelegate = value;
                    this.m_aEventSinkHelpers.Add(_SinkHelper);
                }
                finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove {
                System.Threading.Monitor.Enter(this);
                try {
                    if ((this.m_aEventSinkHelpers != null)) {
                        int len = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; (i < len); i = (i + 1)) {
                            _DTorlaNoEvents_SinkHelper _SinkHelper = ((_DTorlaNoEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                            if (((_SinkHelper.m_OnProgressDelegate != null) 
                                        && (_SinkHelper.m_OnProgressDelegate.Equals(value) != false))) {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(_SinkHelper.m_dwCookie);
                                // The connection point is released only when this progress sink
                                // was the last sink of any kind.
                                if ((len > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                    }
                }
                finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Works the same way as OnStart, but the sink stores m_OnWarningDelegate. The handler
        /// receives Type, Func and Param in that order.
        /// </summary>
        public event _DTorlaNoEvents_OnWarningEventHandler OnWarning {
            add {
                System.Threading.Monitor.Enter(this);
                try {
                    if ((this.m_ConnectionPoint == null)) {
                        this.Init();
                    }
                    _DTorlaNoEvents_SinkHelper _SinkHelper = new _DTorlaNoEvents_SinkHelper();
                    int cookie = 0;
                    this.m_ConnectionPoint.Advise(_SinkHelper, out cookie);
                    _SinkHelper.m_dwCookie = cookie;
                    _SinkHelper.m_OnWarningDelegate = value;
                    this.m_aEventSinkHelpers.Add(_SinkHelper);
                }
                finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove {
                System.Threading.Monitor.Enter(this);
                try {
                    if ((this.m_aEventSinkHelpers != null)) {
                        int len = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; (i < len); i = (i + 1)) {
                            _DTorlaNoEvents_SinkHelper _SinkHelper = ((_DTorlaNoEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                            // Matching uses only m_OnWarningDelegate, so a sink holding a
                            // different event's delegate is never removed here, even if it wraps
                            // the same method.
                            if (((_SinkHelper.m_OnWarningDelegate != null) 
                                        && (_SinkHelper.m_OnWarningDelegate.Equals(value) != false))) {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(_SinkHelper.m_dwCookie);
                                if ((len > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                    }
                }
                finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Works the same way as OnStart, but the sink stores m_OnDisconnectDelegate, a handler
        /// with no arguments.
        /// </summary>
        public event _DTorlaNoEvents_OnDisconnectEventHandler OnDisconnect {
            add {
                System.Threading.Monitor.Enter(this);
                try {
                    if ((this.m_ConnectionPoint == null)) {
                        this.Init();
                    }
                    _DTorlaNoEvents_SinkHelper _SinkHelper = new _DTorlaNoEvents_SinkHelper();
                    int cookie = 0;
                    this.m_ConnectionPoint.Advise(_SinkHelper, out cookie);
                    _SinkHelper.m_dwCookie = cookie;
                    _SinkHelper.m_OnDisconnectDelegate = value;
                    this.m_aEventSinkHelpers.Add(_SinkHelper);
                }
                finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove {
                System.Threading.Monitor.Enter(this);
                try {
                    if ((this.m_aEventSinkHelpers != null)) {
                        int len = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; (i < len); i = (i + 1)) {
                            _DTorlaNoEvents_SinkHelper _SinkHelper = ((_DTorlaNoEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                            if (((_SinkHelper.m_OnDisconnectDelegate != null) 
                                        && (_SinkHelper.m_OnDisconnectDelegate.Equals(value) != false))) {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(_SinkHelper.m_dwCookie);
                                if ((len > 1)) {
                                    break;
                                }
                                // Releasing the connection point here also ends the provider's
                                // link to the source until a new handler is added.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                    }
                }
                finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// The explicit cast does a QueryInterface on a COM object, so an object without
        /// IConnectionPointContainer throws InvalidCastException here. No connection point is
        /// looked up until the first add.
        /// </summary>
        public _DTorlaNoEvents_EventProvider(object obj) {
            this.m_ConnectionPointContainer = ((global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(obj));
        }
        
        /// <summary>
        /// Dispose calls Finalize directly, then GC.SuppressFinalize stops the collector from
        /// running the finalizer on this object a second time.
        /// </summary>
        public void Dispose() {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
    

    ///Summary:    Sink helper is a _DZalmeroVocIdentifierEvents implementation.
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    public sealed class _DZalmeroVocIdentifierEvents_SinkHelper : _DZalmeroVocIdentifierEvents {
        
        /// <summary>
        /// Holds the Advise cookie for this sink, used by Unadvise when the handler is removed. It
        /// is 0 until advised.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// As with the TorlaNo sink, only the delegate for the event that was subscribed is set.
        /// The other two stay null.
        /// </summary>
        public _DZalmeroVocIdentifierEvents_OnStartEventHandler m_OnStartDelegate;
        
        public _DZalmeroVocIdentifierEvents_OnFinishEventHandler m_OnFinishDelegate;
        
        public _DZalmeroVocIdentifierEvents_OnProgressEventHandler m_OnProgressDelegate;
        
        /// <summary>
        /// The null check drops OnStart calls on sinks that were created for finish or progress,
        /// since all of them share one connection point.
        /// </summary>
        public void OnStart() {
            if ((this.m_OnStartDelegate != null)) {
                this.m_OnStartDelegate();
            }
        }
        
        /// <summary>
        /// Forwards a to the handler as Success.
        /// </summary>
        public void OnFinish(bool a) {
            if ((this.m_OnFinishDelegate != null)) {
                this.m_OnFinishDelegate(a);
            }
        }
        
        /// <summary>
        /// Forwards a and b as Func and Percentage. Both are int here, unlike the short Func in the
        /// TorlaNo events.
        /// </summary>
        public void OnProgress(int a, int b) {
            if ((this.m_OnProgressDelegate != null)) {
                this.m_OnProgressDelegate(a, b);
            }
        }
        
        /// <summary>
        /// Only code in this assembly creates sinks. The constructor starts with cookie 0 and all
        /// three delegates null.
        /// </summary>
        internal _DZalmeroVocIdentifierEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_OnStartDelegate = null;
            this.m_OnFinishDelegate = null;
            this.m_OnProgressDelegate = null;
        }
    }
    

    ///Summary:    EventProvider is a _DZalmeroVocIdentifierEvents_Event implementation.
    internal sealed partial class _DZalmeroVocIdentifierEvents_EventProvider : _DZalmeroVocIdentifierEvents_Event, IDisposable {
        
        /// <summary>
        /// Set only by the constructor and used only by Init.
        /// </summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Shared by the start, finish and progress sinks. It is null before the first add and
        /// after the last removal.
        /// </summary>
        private global::System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// A null value makes the next add call Init.
        /// </summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// The steps match the TorlaNo Init, but the byte array gives a different interface id.
        /// Init runs only under the add accessor's lock.
        /// </summary>
        private void Init() {
            global::System.Runtime.InteropServices.ComTypes.IConnectionPoint tmpConnectionPoint = null;
            global::System.Guid tmpIID = new System.Guid(new byte[] {
                        248,
                        9,
                        247,
                        130,
                        155,
                        193,
                        59,
                        77,
                        142,
                        134,
                        117,
                        222,
                        46,
                        48,
                        48,
                        52});
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);
            this.m_ConnectionPoint = ((global::System.Runtime.InteropServices.ComTypes.IConnectionPoint)(tmpConnectionPoint));
            this.m_aEventSinkHelpers = new global::System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Add and remove lock on the provider. Each handler gets its own sink and Advise cookie,
        /// and the connection point is kept while any sink remains.
        /// </summary>
        public event _DZalmeroVocIdentifierEvents_OnStartEventHandler OnStart {
            add {
                System.Threading.Monitor.Enter(this);
                try {
                    if ((this.m_ConnectionPoint == null)) {
                        this.Init();
                    }
                    _DZalmeroVocIdentifierEvents_SinkHelper _SinkHelper = new _DZalmeroVocIdentifierEvents_SinkHelper();
                    int cookie = 0;
                    this.m_ConnectionPoint.Advise(_SinkHelper, out cookie);
                    _SinkHelper.m_dwCookie = cookie;
                    _SinkHelper.m_OnStartDelegate = value;
                    this.m_aEventSinkHelpers.Add(_SinkHelper);
                }
                finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove {
                System.Threading.Monitor.Enter(this);
                try {
                    if ((this.m_aEventSinkHelpers != null)) {
                        int len = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; (i < len); i = (i + 1)) {
                            _DZalmeroVocIdentifierEvents_SinkHelper _SinkHelper = ((_DZalmeroVocIdentifierEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                            if (((_SinkHelper.m_OnStartDelegate != null) 
                                        && (_SinkHelper.m_OnStartDelegate.Equals(value) != false))) {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(_SinkHelper.m_dwCookie);
                                // A len greater than 1 means other start, finish or progress sinks
                                // still need the connection, so only this sink is unadvised.
                                if ((len > 1)) {
                                    break;
                                }
                                // This was the only sink, so the connection point is released and
                                // both fields are cleared for a later Init.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                    }
                }
                finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Same pattern as OnStart. The sink stores m_OnFinishDelegate, whose handler receives one
        /// bool.
        /// </summary>
        public event _DZalmeroVocIdentifierEvents_OnFinishEventHandler OnFinish {
            add {
                System.Threading.Monitor.Enter(this);
                try {
                    if ((this.m_ConnectionPoint == null)) {
                        this.Init();
                    }
                    _DZalmeroVocIdentifierEvents_SinkHelper _SinkHelper = new _DZalmeroVocIdentifierEvents_SinkHelper();
                    int cookie = 0;
                    this.m_ConnectionPoint.Advise(_SinkHelper, out cookie);
                    _SinkHelper.m_dwCookie = cookie;
                    _SinkHelper.m_OnFinishDelegate = value;
                    this.m_aEventSinkHelpers.Add(_SinkHelper);
                }
                finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove {
                System.Threading.Monitor.Enter(this);
                try {
                    if ((this.m_aEventSinkHelpers != null)) {
                        int len = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; (i < len); i = (i + 1)) {
                            _DZalmeroVocIdentifierEvents_SinkHelper _SinkHelper = ((_DZalmeroVocIdentifierEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                            if (((_SinkHelper.m_OnFinishDelegate != null) 
                                        && (_SinkHelper.m_OnFinishDelegate.Equals(value) != false))) {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(_SinkHelper.m_dwCookie);
                                // Only the first sink whose finish delegate equals value is
                                // removed, so a handler added twice needs two removals.
                                if ((len > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                    }
                }
                finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Same pattern as OnStart. The sink stores m_OnProgressDelegate, whose handler receives
        /// two ints.
        /// </summary>
        public event _DZalmeroVocIdentifierEvents_OnProgressEventHandler OnProgress {
            add {
                System.Threading.Monitor.Enter(this);
                try {
                    if ((this.m_ConnectionPoint == null)) {
                        this.Init();
                    }
                    _DZalmeroVocIdentifierEvents_SinkHelper _SinkHelper = new _DZalmeroVocIdentifierEvents_SinkHelper();
                    int cookie = 0;
                    this.m_ConnectionPoint.Advise(_SinkHelper, out cookie);
                    _SinkHelper.m_dwCookie = cookie;
                    _SinkHelper.m_OnProgressDelegate = value;
                    this.m_aEventSinkHelpers.Add(_SinkHelper);
                }
                finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove {
                System.Threading.Monitor.Enter(this);
                try {
                    if ((this.m_aEventSinkHelpers != null)) {
                        int len = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; (i < len); i = (i + 1)) {
                            _DZalmeroVocIdentifierEvents_SinkHelper _SinkHelper = ((_DZalmeroVocIdentifierEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                            if (((_SinkHelper.m_OnProgressDelegate != null) 
                                        && (_SinkHelper.m_OnProgressDelegate.Equals(value) != false))) {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(_SinkHelper.m_dwCookie);
                                // The count includes the start and finish sinks, so progress
                                // handlers can all be removed while the connection stays open.
                                if ((len > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                    }
                }
                finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// The cast queries the object for IConnectionPointContainer and throws
        /// InvalidCastException if it is missing. Nothing is advised until the first add.
        /// </summary>
        public _DZalmeroVocIdentifierEvents_EventProvider(object obj) {
            this.m_ConnectionPointContainer = ((global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(obj));
        }
        
        /// <summary>
        /// Runs Finalize at once, then suppresses the collector's own call to it.
        /// </summary>
        public void Dispose() {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
    

    ///Summary:    Functionality constants.
    public enum ZalmeroFunctionalityConstants {
        
        dgnfWordTraining = 0,
        
        dgnfDictationNormals = 1,
    }
    

    ///Summary:    The different types of asynchronous event
    public enum ZalmeroJobEventTypeConstants {
        
        /// <summary>
        /// The values start at 1, so 0 names no job event type.
        /// </summary>
        dgnjetSavingChanges = 1,
        
        dgnjetDocumentProcessing = 2,
        
        dgnjetAnalyzingWords = 3,
        
        dgnjetAddingWords = 4,
        
        dgnjetRemovingWords = 5,
        
        dgnjetBuildingLM = 6,
        
        /// <summary>
        /// The value jumps from 6 to 50, so code must not assume the members are contiguous.
        /// TypeLibVar 192 marks it hidden and restricted, but the value can still be used.
        /// </summary>
        [TypeLibVarAttribute(((short)(192)))]
        dgnjetUpdatingLmRepository = 50,
    }
    

    ///Summary:    The different types of asynchronous warning events
    public enum ZalmeroJobWarningTypeConstants {
        
        /// <summary>
        /// The warning types start at 1 and run to 3.
        /// </summary>
        dgnjwtOutOfWordSpace = 1,
        
        dgnjwtOutOfLmWords = 2,
        
        dgnjwtOutOfLmSpace = 3,
    }
    

    ///Summary:    LM slot constants
    public enum ZalmeroLmSlotConstants {
        
        dgnlmsUser = 0,
        
        dgnlmsVar = 1,
        
        /// <summary>
        /// TypeLibVar 64 hides this slot in type library browsers.
        /// </summary>
        [TypeLibVarAttribute(((short)(64)))]
        dgnlmsTemp = 2,
        
        /// <summary>
        /// TypeLibVar 192 hides and restricts this slot.
        /// </summary>
        [TypeLibVarAttribute(((short)(192)))]
        dgnlmsLmo = 3,
    }
    

    ///Summary:    Word flag constants!
    public enum ZalmeroWordFlagConstants {
        
        /// <summary>
        /// The values 0, 1 and 2 are sequential, and the enum has no Flags attribute. Combining
        /// Known and Unknown with a bitwise OR gives 3, which names no member.
        /// </summary>
        dgnwfNone = 0,
        
        dgnwfKnown = 1,
        
        dgnwfUnknown = 2,
    }
    

    /// <summary>
    /// The formatting codes run from 0 to 16 with no gaps, each named for one spacing or
    /// capitalisation rule.
    /// </summary>
    public enum ZalmeroWordFormattingConstants {
        
        dgnwfmtSpecial = 0,
        
        dgnwfmtNormal = 1,
        
        dgnwfmtTitleLowercase = 2,
        
        dgnwfmtShareSpacing = 3,
        
        dgnwfmtNoSpaceAfter = 4,
        
        dgnwfmtNoSpaceBefore = 5,
        
        dgnwfmtNoSpace = 6,
        
        dgnwfmtTabBefore = 7,
        
        dgnwfmtSpaceBeforeNoAfter = 8,
        
        dgnwfmtSpaceCapNext = 9,
        
        dgnwfmtReturn = 10,
        
        dgnwfmtReturnCapNext = 11,
        
        dgnwfmt2ReturnCapNext = 12,
        
        dgnwfmtKeepCapNoSpaceAfter = 13,
        
        dgnwfmtKeepCapNoSpaceBefore = 14,
        
        dgnwfmtCapNoSpaceBefore = 15,
        
        dgnwfmt2ReturnCap = 16,
    }
    

    /// <summary>
    /// The property codes run from 0 to 3, with 0 as Unknown.
    /// </summary>
    public enum ZalmeroWordPropertyConstants {
        
        dgnwpUnknown = 0,
        
        dgnwpNormal = 1,
        
        dgnwpCustom = 2,
        
        dgnwpSpecial = 3,
    }
    

    /// <summary>
    /// OnStart handlers receive only the short Func code.
    /// </summary>
    public delegate void _DTorlaNoEvents_OnStartEventHandler(short Func);
    

    /// <summary>
    /// Success is the bool that the sink's OnFinish passes through.
    /// </summary>
    public delegate void _DTorlaNoEvents_OnFinishEventHandler(short Func, bool Success);
    

    /// <summary>
    /// Percentage and Position are the two ints that follow Func in the sink call.
    /// </summary>
    public delegate void _DTorlaNoEvents_OnProgressEventHandler(short Func, int Percentage, int Position);
    

    /// <summary>
    /// Type comes first and Func second, the reverse of where Func sits in the other TorlaNo
    /// delegates.
    /// </summary>
    public delegate void _DTorlaNoEvents_OnWarningEventHandler(short Type, short Func, string Param);
    

    public delegate void _DTorlaNoEvents_OnDisconnectEventHandler();
    

    /// <summary>
    /// Identifier start handlers receive no arguments.
    /// </summary>
    public delegate void _DZalmeroVocIdentifierEvents_OnStartEventHandler();
    

    public delegate void _DZalmeroVocIdentifierEvents_OnFinishEventHandler(bool Success);
    

    /// <summary>
    /// Func is an int here, not the short the TorlaNo delegates use.
    /// </summary>
    public delegate void _DZalmeroVocIdentifierEvents_OnProgressEventHandler(int Func, int Percentage);
    

    /// <summary>
    /// The type flags mark the interface hidden, non-extensible, dual, restricted and dispatchable.
    /// Its members use ids 1610743808 to 1610743811.
    /// </summary>
    [GuidAttribute("C6C43A10-153A-4DE1-B785-0EBE6F1396A0")]
    [ComImportAttribute()]
    [TypeLibTypeAttribute((TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FRestricted | TypeLibTypeFlags.FDispatchable))]
    public interface IZalmeroInternalLmBuilder {
        
        [DispIdAttribute(1610743808)]
        void ClearSlot();
        
        [DispIdAttribute(1610743809)]
        void UpdateLmoRepository();
        
        /// <summary>
        /// A read-only property. Its getter repeats the property's dispatch id, because a property
        /// get is dispatched under the property's own id.
        /// </summary>
        [DispIdAttribute(1610743810)]
        bool CanBuildLmoRepository {
            [DispIdAttribute(1610743810)]
            get;
        }

        /// <summary>
        /// Dirty defaults to true, so a caller that leaves out the argument marks the slot
        /// repository dirty.
        /// </summary>
        [DispIdAttribute(1610743811)]
        void SetSlotRepositoryDirty([InAttribute()] bool Dirty = true);
    }
    

    /// <summary>
    /// TorlaNoClass and the TorlaNo interface both implement this interface. Its single member
    /// takes two strings that default to empty.
    /// </summary>
    [GuidAttribute("63254D56-9C67-428D-9C37-3422154C16E9")]
    [ComImportAttribute()]
    [TypeLibTypeAttribute((TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FRestricted | TypeLibTypeFlags.FDispatchable))]
    public interface IZalmeroInternalVocTools {

        /// <summary>
        /// This DispId repeats Initialize's number on ITorlaNo, which is allowed because the ids
        /// belong to different interfaces. Flag 65 hides and restricts it.
        /// </summary>
        [DispIdAttribute(1610743808)]
        [TypeLibFuncAttribute(((short)(65)))]
        int GetLmoQueueSize(
                    [InAttribute()]
                    [MarshalAsAttribute(UnmanagedType.BStr)]
                    string Speaker = "", 
                    [InAttribute()]
                    [MarshalAsAttribute(UnmanagedType.BStr)]
                    string Vocabulary = "");
    }
}
