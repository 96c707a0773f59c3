using System;
using System.Collections.Generic;
using System.Linq;
using DShowNet;
using QuartzTypeLib;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Timers;
using DSS.GUIControlLib;
using MediaScrub;
using Timer = System.Timers.Timer;

namespace BririRa
{
    /// <summary>
    /// An instance owns at most one graph at a time: the COM interface fields below are filled by
    /// InitilizeObjectsImp, read by the control methods and background tasks, and released and
    /// nulled by CleanImp.
    /// </summary>
    class TCAudioPlayerTS :TCAudioControl
    {
    
        /// <summary>
        /// Root graph object; the media control, seeking and event interfaces are obtained by
        /// casting this same object, so they are only usable while it is alive, and CleanImp
        /// releases the builder after them.
        /// </summary>
        private IGraphBuilder _oIGraphBuilder = null;
        /// <summary>
        /// Start of the filter chain; after AddSourceFilter it holds the filter the graph built for
        /// the file.
        /// </summary>
        private IBaseFilter _oISourceFilter=null;
        /// <summary>
        /// Stays null unless the source cannot be connected straight to the tone filter and a wave
        /// parser is inserted between them.
        /// </summary>
        private IBaseFilter _oIWaveParserFilter=null;
        /// <summary>
        /// Created during initialisation, but added to the graph only when neither the direct route
        /// nor the wave parser route out of the source works.
        /// </summary>
        private IBaseFilter _oIACMWrapperFilter=null;
        /// <summary>
        /// Cast from the graph builder; drives Run, Pause, Stop and GetState of the graph.
        /// </summary>
        private IMediaControl _oIMediaControl=null;
        private IMediaSeeking _oIMediaSeeking = null;
        /// <summary>
        /// Flag values for IMediaSeeking.SetPositions: 0 leaves that position unchanged and 1 sets
        /// it as an absolute time.
        /// </summary>
        private uint _nAM_SEEKING_NoPositioning = 0;
        private uint _nAM_SEEKING_AbsolutePositioning = 1;
        
        /// <summary>
        /// Event code compared with what IsEndOfTheStream reads from the graph's event queue.
        /// </summary>
        private const int EC_COMPLETE = 0x01;
        /// <summary>
        /// Set after the graph is built so that graph notifications are posted to the
        /// MessageHandler window as WM_GRAPHNOTIFY; IsEndOfTheStream pulls events from it.
        /// </summary>
        private IMediaEventEx _oIMediaEventEx = null;
        /// <summary>
        /// Both controller interfaces are casts of the speed and tone filters below, so they share
        /// their lifetime with those filters.
        /// </summary>
        private ISpeedControllerProp _oISpeedControllerProp=null;
        private IToneControllerProp _oIToneControllerProp = null;
        private IBaseFilter _oIBaseFilterSpeed = null;
        private IBaseFilter _oIBaseFilterTone = null;
        /// <summary>
        /// WM_APP marks the start of the application-defined window-message range; WM_GRAPHNOTIFY
        /// is the message id handed to SetNotifyWindow.
        /// </summary>
        private const int WM_APP = 0x8000;
        private const int WM_GRAPHNOTIFY = WM_APP + 1;

        /// <summary>
        /// Four winding rates and their elapsed-second limits copied from configuration;
        /// GetCurrentSpeed picks one from _nElapsedSecond during a seek.
        /// </summary>
        private WindingSpeed _oWindingSpeed;
        /// <summary>
        /// Accepted volume range for SetVolumeImp; Seek passes the minimum to mute cue and review
        /// when the configuration asks for it.
        /// </summary>
        private const int _nMinVolume = -10000;
        private const int _nMaxVolume = 0;
        /// <summary>
        /// Range for the user-facing speed; the filter receives the reciprocal, so 0.5 to 2.0
        /// becomes a filter rate of 2.0 to 0.5.
        /// </summary>
        private const double _dMinRate = 0.5f;
        private const double _dMaxRate = 2.0f;
        /// <summary>
        /// Bounds checked by SetToneControllerPropImp before level and range are written to the
        /// tone filter.
        /// </summary>
        private const long _lMinToneLevel = -16384;
        private const long _lMaxToneLevel = 16384;
        private const long _lMinToneRange = -1;
        private const long _lMaxToneRange = 16384;

        /// <summary>
        /// Seconds since the current seek started, reset by Seek and incremented by the one-second
        /// timer; it selects the winding level.
        /// </summary>
        private uint _nElapsedSecond;
        /// <summary>
        /// Set when a review seek parks at the start of the file and pauses; StopSeek then restarts
        /// playback and clears it.
        /// </summary>
        private bool _bPausedWhileSeek;
        /// <summary>
        /// Class-side state passed in event arguments; it is separate from the graph state returned
        /// by GetCurrentState, and StartSeek also sets it to the seek state cast to PlayerState.
        /// </summary>
        private PlayerState _CurrentState=PlayerState.None;
        /// <summary>
        /// Seek state of the running seek; StartSeek sets it and Seek resets it to None when its
        /// loop ends normally.
        /// </summary>
        private SeekState _oCurrentSeekState = SeekState.None;
        private SeekState _oPrevSeekState = SeekState.None;
        /// <summary>
        /// Recreated on each Seek call; its Elapsed handler counts seconds and the finally block in
        /// Seek disables it.
        /// </summary>
        private Timer _oTimer;
        /// <summary>
        /// Window whose handle receives graph notifications; it is created inside
        /// InitilizeObjectsImp, so InitilizeObjects can only register it after that task ends.
        /// </summary>
        private MessageHandler _oMessageHandler;
        /// <summary>
        /// Configuration value; when it is zero, Seek mutes the sink for the length of a cue or
        /// review seek.
        /// </summary>
        private uint _nSupprtPlayBckDrngCueRev;
        /// <summary>
        /// End position enforced by the position loop when the graph cannot do segment seeking;
        /// long.MaxValue means no stop position is pending.
        /// </summary>
        private long _lStopPosition=long.MaxValue;
        /// <summary>
        /// Seek loop task and its cancellation source; StopSeek and CleanImp cancel the source and
        /// then wait on the task.
        /// </summary>
        private Task _oSeekTask;
        private CancellationTokenSource _oCancellationTokenSourceSeek;
        /// <summary>
        /// Position-reporting task and its cancellation source; UpdatePositionChange replaces them
        /// only when the task is not running.
        /// </summary>
        private Task _oTskUpdateCurrentPosition;
        private CancellationTokenSource _oCancelTokenSourceUpdatePos;
        /// <summary>
        /// True when the graph reports the segment seeking capability; then SetPositionsImp leaves
        /// _lStopPosition alone and the position loop never enforces a stop position.
        /// </summary>
        private bool _bCanSeekSegments;
        
        /// <summary>
        /// Capability bit tested against the value returned by IMediaSeeking.GetCapabilities.
        /// </summary>
        private const uint AM_SEEKING_CanDoSegments = 0x80;
        /// <summary>
        /// Shared by the position loop and IsEndOfTheStream, so that only one of them at a time
        /// stops or pauses the graph at an end point.
        /// </summary>
        private object _objLock = new object();

        /// <summary>
        /// Source of the current position: SetPositionsImp and PlayImp push absolute positions into
        /// it, SetSpeedControllerPropImp pushes the rate, and the position readers call
        /// get_position.
        /// </summary>
        private TSScrubbingHelper _oTSScrubbingHelper;
        /// <summary>
        /// Carry the arguments of InitilizeObjects into the thread-pool task that runs
        /// InitilizeObjectsImp.
        /// </summary>
        string _sFileName;
        string _sOutDeviceName;
        /// <summary>
        /// The sink as a filter; it is the same COM object as _oITSSink, viewed through IBaseFilter
        /// so it can be added to the graph and connected.
        /// </summary>
        IBaseFilter _oIBaseTSSink;
        ITSSink _oITSSink;
        System.Windows.Forms.Keys rewindKeys;
        /// <summary>
        /// Stored by StartSeek and cleared when a rewind reaches the start of the file.
        /// </summary>
        private bool _bReviewFromMenu;
        /// <summary>
        /// Backing field of IsAudioStartPosition.
        /// </summary>
        private bool _blnIsAudioPositionStart;
        #region Events

        
        /// <summary>
        /// Called when updating in the current position is stopped at the end of the file
        /// </summary>
        public override event EndOfTheStream OnEndOfTheStream;
        /// <summary>
        /// Called when there is a change in the audio position
        /// </summary>
        public override event PositionChanged OnPositionChanged;
        /// <summary>
        /// Called when the playing is resumed only in seek
        /// </summary>
        public override event Playing OnPlaying;
        /// <summary>
        /// Raised by StopUpdatingPositionChange, and by the position loop when it ends at a stop
        /// position.
        /// </summary>
        public override event UpdatePositionStop OnUpdatePositionStop;
        /// <summary>
        /// Raised by Seek when its loop ends without an exception, including after cancellation.
        /// </summary>
        public override event SeekStop OnSeekStop;
        public override event ReachedAudioStart OnReachedAudioStart;

        #endregion

        /// <summary>
        /// Attaching placeholder handlers keeps these events non-null, so the direct invocations of
        /// OnEndOfTheStream, OnUpdatePositionStop and OnSeekStop elsewhere in the class do not
        /// throw when nothing else has subscribed.
        /// </summary>
        public TCAudioPlayerTS()
        {
            OnEndOfTheStream += new EndOfTheStream(OnTempEndOfTheStream);
            OnUpdatePositionStop += new UpdatePositionStop(TCAudioControlImpl_OnUpdatePositionStop);
            OnSeekStop += new SeekStop(OnTempSeekStop);
            OnReachedAudioStart += new ReachedAudioStart(OnTCWReachedAudioStart);
            
        }

        /// <summary>
        /// Placeholder handlers with empty bodies; they exist so that the events above have a
        /// subscriber from construction on.
        /// </summary>
        private void OnTCWReachedAudioStart()
        {

        }
        private void OnTempEndOfTheStream(object obj, AudioEventArgs oAudioEventArgs)
        {
        }
        private void TCAudioControlImpl_OnUpdatePositionStop(PlayerState oPlayerState)
        {
        }

        private void OnTempSeekStop()
        {
        }

        /// <summary>
        /// Returns the field as last set by StartSeek or reset by Seek; it is read without
        /// synchronising with the seek task.
        /// </summary>
        public override SeekState GetCurrentSeekState()
        {
            return _oCurrentSeekState;
        }

        /// <summary>
        /// This method will initialize all the filters , editprops, event handlers and all the connections
        /// </summary>
        public override bool InitilizeObjects(string sFileName,string sOutputDeviceNme)
        {
            // Stays false unless every step below completes; any exception is logged and turned
            // into a false result.
            bool bReturn = false;
            try
            {

                // A null or empty file name is rejected before any COM object is created.
                if (string.IsNullOrEmpty(sFileName))
                {
                    throw new Exception("sFileName is invalid");
                }
                
                _sFileName = sFileName;
                _sOutDeviceName = sOutputDeviceNme;
                // Graph construction runs on a thread-pool task while this thread blocks on
                // Result; the names reach the task through _sFileName and _sOutDeviceName, set
                // just above.
                if (!Task<bool>.Factory.StartNew(() => InitilizeObjectsImp()).Result)
                {
                    throw new Exception("Exception occurred while initializing SpeedToneControlProp");
                }


                // This must follow InitilizeObjectsImp, which creates both the graph builder cast
                // here and the MessageHandler window that receives WM_GRAPHNOTIFY.
                _oIMediaEventEx = (IMediaEventEx)_oIGraphBuilder;
                _oIMediaEventEx.SetNotifyWindow((int)_oMessageHandler.Handle, WM_GRAPHNOTIFY, 0);

                OptionManagement.CfgUsPlaybackControl oCfgUsPlaybackControl;
                OptionManagement.IOptionManager oOptionManager = null;

                // Winding settings come from the application's option manager; a missing manager
                // or playback block throws and makes InitilizeObjects return false even though the
                // graph already exists.
                oOptionManager =  DSS.GUIControlLib.UtilDataManager.GetInstance().AppropriateOptionManager; 
                if (oOptionManager == null)
                {
                    throw new Exception("_oOptionManager variable is null");
                }
                oOptionManager.GetCfgUsPlaybackControl(out oCfgUsPlaybackControl);
                if (oCfgUsPlaybackControl == null)
                {
                    throw new Exception("oCfgUsPlaybackControl variable is null");
                }

                // GetCurrentSpeed assumes the level seconds rise from level 1 to level 3; when two
                // limits are equal, the range of the later level is empty and its rate is never
                // chosen.
                _oWindingSpeed = new WindingSpeed();
                _oWindingSpeed._dLevel1Rate = oCfgUsPlaybackControl.dWindingSpeedLevel1Rate;
                _oWindingSpeed._dLevel2Rate = oCfgUsPlaybackControl.dWindingSpeedLevel2Rate;
                _oWindingSpeed._dLevel3Rate = oCfgUsPlaybackControl.dWindingSpeedLevel3Rate;
                _oWindingSpeed._dLevel4Rate = oCfgUsPlaybackControl.dWindingSpeedLevel4Rate;
                _oWindingSpeed._nLevel1Second = oCfgUsPlaybackControl.uiWindingSpeedLevel1second;
                _oWindingSpeed._nLevel2Second = oCfgUsPlaybackControl.uiWindingSpeedLevel2second;
                _oWindingSpeed._nLevel3Second = oCfgUsPlaybackControl.uiWindingSpeedLevel3second;
                _oWindingSpeed._nLevel4Second = oCfgUsPlaybackControl.uiWindingSpeedLevel4second;
                // Read by Seek: zero means cue and review run muted.
                _nSupprtPlayBckDrngCueRev = oCfgUsPlaybackControl.uiWindingSpeedCUEREVIEW;

                
                bReturn = true;
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioPlayerTS", "InitilizeObjects", string.Empty, exp);
            }
            return bReturn;
        }

        /// <summary>
        /// This Methods does the main thing
        /// </summary>
        private bool InitilizeObjectsImp()
        {
            VRLog.Output(VRLog.LogType.Info, "TCAudioPlayerTS", "InitilizeObjects", "Inside TCAudioPlayer.InitilizeObjectsImp");

            string sFileName = _sFileName;
            string sOutputDeviceNme = _sOutDeviceName;

            // Checkpoint written to the log when an exception aborts construction, showing roughly
            // how far it got: 10 after the sink exists, 12 after it is added, 13 after linking, 17
            // after InitRemoteAudio, and 21 and 22 around the casts.
            int iStep = 0;

            try
            {
                // A fresh scrubbing helper per graph, so positions and rates pushed into the
                // helper of an earlier graph do not carry over.
                _oTSScrubbingHelper = new TSScrubbingHelper();
                //Create Graph
                Guid oGuidIGraphBuilder = new Guid("E436EBB3-524F-11CE-9F53-0020AF0BA770");
                _oIGraphBuilder = (IGraphBuilder)DirectShow.DirectShowClasses.CreateInstance(oGuidIGraphBuilder);
                VRLog.Output(VRLog.LogType.Info, "TCAudioPlayerTS", "InitilizeObjects", "IGraphBuilder created");

                //Get a fileSource Types CLSID and create it
                Guid oGuidConstInputFilter = new Guid("E436EBB5-524F-11CE-9F53-0020AF0BA770");
                _oISourceFilter = (IBaseFilter)DirectShow.DirectShowClasses.CreateInstance(oGuidConstInputFilter);
                VRLog.Output(VRLog.LogType.Info, "TCAudioPlayerTS", "InitilizeObjects", "SourceFilter created");

                //Add this source filter to the graph builder
                _oIGraphBuilder.AddSourceFilter(sFileName, "FileSourceFilter", out _oISourceFilter);
                // From here on, _oISourceFilter is the filter AddSourceFilter returned for
                // sFileName, not the instance created above.
                VRLog.Output(VRLog.LogType.Info, "TCAudioPlayerTS", "InitilizeObjects", "Added SourceFilter to GraphBuilder");

                //Create BaseFilterSpeed which provides access to the playback speed property.
                Guid oGuidBaseFilterSpeed = new Guid("86464663-739A-48CE-94E7-BE316BB1935B");
                _oIBaseFilterSpeed = (IBaseFilter)DirectShow.DirectShowClasses.CreateInstance(oGuidBaseFilterSpeed);
                VRLog.Output(VRLog.LogType.Info, "TCAudioPlayerTS", "InitilizeObjects", "BaseFilterSpeed created");

                //Create BaseFilterTone which provides access to SoundTouch PlayBack Pitch (audio tone) property.
                Guid oGuidBaseFilterTone = new Guid("C350468B-C68A-4019-923D-E0C23D63C485");
                _oIBaseFilterTone = (IBaseFilter)DirectShow.DirectShowClasses.CreateInstance(oGuidBaseFilterTone);
                VRLog.Output(VRLog.LogType.Info, "TCAudioPlayerTS", "InitilizeObjects", "BaseFilterTone created");


                //Get an instance of ISpeedControllerProp by querying the IBaseFilterSpeed object
                _oISpeedControllerProp = (ISpeedControllerProp)_oIBaseFilterSpeed;
                // These casts query the filters for the controller interfaces; a filter lacking
                // one throws InvalidCastException, which the outer catch logs.
                VRLog.Output(VRLog.LogType.Info, "TCAudioPlayerTS", "InitilizeObjects", "SpeedControllerProp created");

                //Get an instance of IToneControllerProp by querying the IBaseFilterTone object
                _oIToneControllerProp = (IToneControllerProp)_oIBaseFilterTone;
                VRLog.Output(VRLog.LogType.Info, "TCAudioPlayerTS", "InitilizeObjects", "ToneControllerProp created");

                //Add tone filter to the graph
                _oIGraphBuilder.AddFilter(_oIBaseFilterTone, "");
                // The tone and speed filters join the graph unconnected; the ConnectFilters calls
                // below link them.
                VRLog.Output(VRLog.LogType.Info, "TCAudioPlayerTS", "InitilizeObjects", "Added BaseFilterTone filter to GraphBuilder");

                //Add speed filter to the graph
                _oIGraphBuilder.AddFilter(_oIBaseFilterSpeed, "");
                VRLog.Output(VRLog.LogType.Info, "TCAudioPlayerTS", "InitilizeObjects", "Added BaseFilterSpeed filter to GraphBuilder");

                
                // Created now but added to the graph only in the last fallback branch below.
                Guid oGuidACMWrapper = new Guid("6A08CF80-0E18-11CF-A24D-0020AFD79767");
                _oIACMWrapperFilter = (IBaseFilter)DirectShow.DirectShowClasses.CreateInstance(oGuidACMWrapper);


                VRLog.Output(VRLog.LogType.Info, "TCAudioPlayerTS", "GetAudioOutputFilter", "Selected Speaker name=" + sOutputDeviceNme);

                Guid guidClsId = new Guid("D14BA130-8EAC-4A53-8C10-9193105C0585"); //TSSink
                // The sink is created by class id and used both through ITSSink for remote
                // playback control and through IBaseFilter as the last filter of the graph.
                _oITSSink = (ITSSink)DirectShow.DirectShowClasses.CreateInstance(guidClsId);

                iStep = 10;




                _oIBaseTSSink = (IBaseFilter)_oITSSink;
                iStep = 11;
                _oIGraphBuilder.AddFilter(_oIBaseTSSink, "");

                iStep = 12;

                // These flags record which route out of the source worked; the block after the
                // fallbacks uses them to choose what feeds the sink.
                bool bVTFilterConn = false;//Whether IBaseFilterTone filter is connected
                bool bACMWrpConn = false;//IACMWrapper
                bool bWaveParser = false;//Wave parser

                //Connect filters
                if (ConnectFilters(_oISourceFilter, _oIBaseFilterTone))
                {
                    // Preferred route: the source feeds the tone filter directly.
                    bVTFilterConn = true;
                    VRLog.Output(VRLog.LogType.Info, "TCAudioPlayerTS", "InitilizeObjects", "SourceFilter and IBaseFilterTone connected");
                }
                else
                {
                    // Fallback order: source, wave parser, tone filter; if the parser cannot take
                    // the source, the ACM wrapper is tried instead, and the tone and speed filters
                    // are then left out of the chain.
                    VRLog.Output(VRLog.LogType.Info, "TCAudioPlayerTS", "InitilizeObjects", "Failed to connect SourceFilter and IBaseFilterTone");

                    //We'll have to insert a WAV parser between the source and the filter             
                    Guid oGuidWavParser = new Guid("D51BD5A1-7548-11CF-A520-0080C77EF58A");
                    _oIWaveParserFilter = (IBaseFilter)DirectShow.DirectShowClasses.CreateInstance(oGuidWavParser);
                    VRLog.Output(VRLog.LogType.Info, "TCAudioPlayerTS", "InitilizeObjects", "WaveParserFilter created");

                    _oIGraphBuilder.AddFilter(_oIWaveParserFilter, "WaveParserFilter");
                    // The parser is added to the graph before the connection attempt, because
                    // IGraphBuilder.Connect joins pins of filters that are already in the graph.
                    if (ConnectFilters(_oISourceFilter, _oIWaveParserFilter))//Connect source filter and wave parser filter
                    {
                        // Set even if the next link into the tone filter fails; in that case the
                        // parser output goes straight to the sink below.
                        bWaveParser = true;

                        VRLog.Output(VRLog.LogType.Info, "TCAudioPlayerTS", "InitilizeObjects", "SourceFilter and IWaveParserFilter connected");
                        if (ConnectFilters(_oIWaveParserFilter, _oIBaseFilterTone))//Connect wave parser filter and base tone filter
                        {
                            bVTFilterConn = true;
                            VRLog.Output(VRLog.LogType.Info, "TCAudioPlayerTS", "InitilizeObjects", "IWaveParserFilter and IBaseFilterTone connected");

                        }
                    }
                    else
                    {
                        VRLog.Output(VRLog.LogType.Info, "TCAudioPlayerTS", "InitilizeObjects", "Failed to connect SourceFilter and IWaveParserFilter");

                        //Try to insert the ACM wrapper to change the format
                        _oIGraphBuilder.AddFilter(_oIACMWrapperFilter, "ACMWrapperFilter");

                        // Last fallback: the source feeds the ACM wrapper; on success, the
                        // wrapper's output is wired to the sink below.
                        if (ConnectFilters(_oISourceFilter, _oIACMWrapperFilter))
                        {
                            bACMWrpConn = true;
                            VRLog.Output(VRLog.LogType.Info, "TCAudioPlayerTS", "InitilizeObjects", "Connected ISourceFilter and IACMWrapperFilter");
                        }
                    }
                }
                iStep = 13;


                // Connect the other filters if BaseFilterTone is connected with source
                if (bVTFilterConn)
                {
                    if (ConnectFilters(_oIBaseFilterTone, _oIBaseFilterSpeed))
                    {
                        VRLog.Output(VRLog.LogType.Info, "TCAudioPlayerTS", "InitilizeObjects", "IBaseFilterTone and IBaseFilterSpeed connected");
                        // The outcome of this and the other final links only decides whether a
                        // success line is logged; construction carries on either way.
                        if (ConnectFilters(_oIBaseFilterSpeed, _oIBaseTSSink))
                        {
                            VRLog.Output(VRLog.LogType.Info, "TCAudioPlayerTS", "InitilizeObjects", "IBaseFilterSpeed and IBaseTSSink connected");
                        }
                    }
                    else if (ConnectFilters(_oIBaseFilterTone, _oIBaseTSSink))
                    {
                        VRLog.Output(VRLog.LogType.Info, "TCAudioPlayerTS", "InitilizeObjects", "IBaseFilterTone and IBaseTSSink connected");
                    }
                }
                else if (bWaveParser)//If wave parser is connected,
                {
                    if (ConnectFilters(_oIWaveParserFilter, _oIBaseTSSink))
                    {
                        VRLog.Output(VRLog.LogType.Info, "TCAudioPlayerTS", "InitilizeObjects", "IWaveParserFilter and IBaseTSSink connected");
                    }


                }
                else if (bACMWrpConn)//If IACMWrapper is connected
                {
                    //Connect the IACMWrapper to output filter
                    if (ConnectFilters(_oIACMWrapperFilter, _oIBaseTSSink))
                    {
                        VRLog.Output(VRLog.LogType.Info, "TCAudioPlayerTS", "InitilizeObjects", "IACMWrapperFilter and IBaseTSSink connected");
                    }

                }
                else if (ConnectFilters(_oISourceFilter, _oIBaseTSSink))
                {
                    VRLog.Output(VRLog.LogType.Info, "TCAudioPlayerTS", "InitilizeObjects", "ISourceFilter and IBaseTSSink connected");
                }

                // Prepared after the chain is linked and before the playback device list is
                // queried from the sink.
                _oITSSink.InitRemoteAudio();
                
                iStep = 17;
                
                IDsSoundDeviceEnum oIDsSoundDeviceEnum;               
                
              
                // The sink lists its own playback devices; a null list throws and aborts the rest
                // of construction.
                _oITSSink.GetPlaybackDeviceList(out oIDsSoundDeviceEnum);
                if (oIDsSoundDeviceEnum == null)
                {
                    throw new Exception("oIDsSoundDeviceEnum is null");
                }
                // Reset starts the walk at the first device.
                oIDsSoundDeviceEnum.Reset();
                try
                {
                    // Walks the devices until one whose name matches sOutputDeviceNme yields a
                    // non-negative id; names carrying the DirectSound: prefix are compared without
                    // it.
                    IDsSoundDevice pIDsSoundDevice = null;
                    oIDsSoundDeviceEnum.Next(out pIDsSoundDevice);
                    string sDeviceName = "DummyName";
                    int nSelectedID = -1;
                    bool bIsDeviceFound = false;
                    while (pIDsSoundDevice != null)
                    {
                        bIsDeviceFound = false;
                        // A 1024-byte native buffer receives the name; it is freed as soon as the
                        // string is copied out.
                        IntPtr pName = Marshal.AllocHGlobal(1024);
                        pIDsSoundDevice.getDeviceName(pName);
                        sDeviceName = Marshal.PtrToStringAuto(pName);
                        Marshal.FreeHGlobal(pName);
                        pName = IntPtr.Zero;
                        if (!string.IsNullOrEmpty(sDeviceName))
                        {
                            // Example: a device named 'DirectSound: Speakers', with the prefix at
                            // the start, is compared as 'Speakers'; a device named 'Speakers' is
                            // compared as it is.
                            if (sDeviceName.Contains("DirectSound: "))
                            {
                                int nStartIndex = sDeviceName.IndexOf("DirectSound: ");
                                if (sDeviceName.Substring(nStartIndex + "DirectSound: ".Length, sDeviceName.Length - "DirectSound: ".Length).Equals(sOutputDeviceNme))
                                {
                                    bIsDeviceFound = true;
                                }
                            }
                            else if(sDeviceName.Equals(sOutputDeviceNme))
                            {
                                bIsDeviceFound = true;
                            }
                        }
                        if (bIsDeviceFound)
                        {
                            // Four bytes for the int id the device writes into native memory, read
                            // back with PtrToStructure.
                            IntPtr pID = Marshal.AllocHGlobal(4);                      
                            pIDsSoundDevice.getID(pID);
                            nSelectedID = (int)Marshal.PtrToStructure(pID, typeof(int));
                            Marshal.FreeHGlobal(pID);
                            pID = IntPtr.Zero;
                            // A matching device with a negative id does not end the search; the
                            // walk moves on to the next device.
                            if (nSelectedID >= 0)
                            {
                                break;
                            }
                        }
                        // The loop ends once Next hands back null.
                        pIDsSoundDevice = null;
                        oIDsSoundDeviceEnum.Next(out pIDsSoundDevice);
                    }
                    
                    // With no match, SetPlaybackDeviceID is not called and the sink keeps its
                    // current device setting.
                    if (nSelectedID >= 0)
                    {
                        _oITSSink.SetPlaybackDeviceID(nSelectedID);
                    }
                }
                catch (Exception exp)
                {
                    // Failures while picking the device are logged and do not stop the control and
                    // seeking setup below.
                    VRLog.Output(VRLog.LogType.Info, "TCAudioPlayerTS", "InitilizeObjectsImp", string.Empty, exp);
                }
                
                
                // The media control, event and seeking interfaces are all casts of the graph
                // builder.
                _oIMediaControl = (IMediaControl)_oIGraphBuilder;
                iStep = 21;
                // The handler receives this instance; its window handle is what InitilizeObjects
                // passes to SetNotifyWindow.
                _oMessageHandler = new MessageHandler(this);

                _oIMediaSeeking = (IMediaSeeking)_oIGraphBuilder;
                iStep = 22;

                if (_oIMediaSeeking == null)
                {
                    throw new Exception("_oIMediaSeeking is null");
                }

                uint nCapabilities;
                // Segment support decides whether stop positions are left to the graph or enforced
                // by the position loop through _lStopPosition.
                _oIMediaSeeking.GetCapabilities(out nCapabilities);
                if ((nCapabilities & AM_SEEKING_CanDoSegments) > 0)
                {
                    _bCanSeekSegments = true;
                }
                VRLog.Output(VRLog.LogType.Info, "TCAudioPlayerTS", "InitilizeObjectsImp", "Can do segments=" + _bCanSeekSegments.ToString());
               
            }
            catch (Exception exp)
            {
                // The step number is logged before the exception, so the failing stage can be
                // located.
                VRLog.Output(VRLog.LogType.Info, "TCAudioPlayerTS", "InitilizeObjectsImp", iStep.ToString());
                VRLog.Output(VRLog.LogType.Error, "TCAudioPlayerTS", "InitilizeObjectsImp", string.Empty, exp);
            }
            return true;
        }


        /// <summary>
        /// Returns the audio output filter of the remote audio device
        /// </summary>
        private IBaseFilter GetAudioOutputFilterTS(string sName)
        {
            // Returns null when the enumeration fails or no device qualifies; iStep counts the
            // stages passed, for the error log.
            IBaseFilter iBaseFilter = null;
            int iStep = 0;
            try
            {
                AudioOutputDeviceEnumerator oAudioOutputDeviceEnumerator = new AudioOutputDeviceEnumerator();
                iStep++;
                List<AudioOutputDevice> oLstAudioDevice = oAudioOutputDeviceEnumerator.Enumerate();
                iStep++;
                if (oLstAudioDevice == null)
                {
                    throw new Exception("oLstAudioDevice is null");
                }
                iStep++;
                VRLog.Output(VRLog.LogType.Info, "TCAudioPlayerTS", "GetAudioOutputFilter", "AudioOutputDevice.Count = " + oLstAudioDevice.Count.ToString());

                AudioOutputDevice eAudioOutputDevice=null;
                // The first pass only logs every enumerated device name and class id.
                for (int nIndex = 0; nIndex < oLstAudioDevice.Count; nIndex++)
                {
                    VRLog.Output(VRLog.LogType.Debug, "TCAudioPlayerTS", "GetAudioOutputFilter", nIndex.ToString() + ", Filter Name = " + oLstAudioDevice[nIndex].Name);
                    VRLog.Output(VRLog.LogType.Info, "TCAudioPlayerTS", "GetAudioOutputFilter", "CLSID = " + oLstAudioDevice[nIndex].FilterGuid.ToString());
                }
                iStep++;
                VRLog.Output(VRLog.LogType.Info, "TCAudioPlayerTS", "GetAudioOutputFilter", "RemoteMode.TerminalService");
                // The second pass takes the first device whose name contains 'Remote Audio' but
                // not 'DirectSound:' and returns its filter.
                for (int nIndex = 0; nIndex < oLstAudioDevice.Count; nIndex++)
                {
                    eAudioOutputDevice = oLstAudioDevice[nIndex];
                    if (eAudioOutputDevice.Name.Contains("Remote Audio") && !eAudioOutputDevice.Name.Contains("DirectSound:"))
                    { //This is audio adapter
                        iBaseFilter = eAudioOutputDevice.DeviceFilter;
                        VRLog.Output(VRLog.LogType.Debug, "TCAudioPlayerTS", "GetAudioOutputFilter", "Selected Filter = " + eAudioOutputDevice.Name);
                        VRLog.Output(VRLog.LogType.Info, "TCAudioPlayerTS", "GetAudioOutputFilter", "CLSID = " + eAudioOutputDevice.FilterGuid.ToString());
                        break;
                    }
                }
 
               
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioPlayerTS", "GetAudioOutputFilter", "Steps : " + iStep.ToString());
                VRLog.Output(VRLog.LogType.Error, "TCAudioPlayerTS", "GetAudioOutputFilter", string.Empty, exp);
               
            }
            return iBaseFilter;
        }

        /// <summary>
        /// Returns the audio output filter depending on the guid present in the calls guid source
        /// </summary>
        private IBaseFilter GetAudioOutputFilterDefault(Guid guidDevice)
        {
            IBaseFilter iBaseFilter = null;
            try
            {
                // The device filter is created from the class id; any failure yields null after
                // logging.
                iBaseFilter = (IBaseFilter)DirectShow.DirectShowClasses.CreateInstance(guidDevice);
            }
            catch (Exception exp)
            {
                iBaseFilter = null;
                VRLog.Output(VRLog.LogType.Error, "TCAudioPlayerTS", "GetAudioOutputFilterDefault", string.Empty, exp);
            }
            return iBaseFilter;
        }

        /// <summary>
        /// Initializes the tone filter property
        /// </summary>
        private bool InitilizeToneControlProp()
        {
            // Repeats the tone-filter part of InitilizeObjectsImp: it overwrites _oIBaseFilterTone
            // and _oIToneControllerProp and needs _oIGraphBuilder to exist already.
            bool bReturn = false;
            try
            {
                //Create BaseFilterTone which provides access to SoundTouch PlayBack Pitch (audio tone) property.
                Guid oGuidBaseFilterTone = new Guid("C350468B-C68A-4019-923D-E0C23D63C485");
                _oIBaseFilterTone = (IBaseFilter)DirectShow.DirectShowClasses.CreateInstance(oGuidBaseFilterTone);

                //Get an instance of IToneControllerProp by querying the IBaseFilterTone object
                _oIToneControllerProp = (IToneControllerProp)_oIBaseFilterTone;


                //Add tone filter to the graph
                _oIGraphBuilder.AddFilter(_oIBaseFilterTone, "");


                bReturn = true;
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "InitilizeToneControlProp", string.Empty, exp);
            }
            return bReturn;

        }

        /// <summary>
        /// Renders the file
        /// </summary>
        public override bool RenderFile(string sFilePath)
        {
            bool bReturn = false;
            try
            {
                // Needs a graph from InitilizeObjects; without one, this throws and the method
                // returns false.
                if (_oIMediaControl == null)
                {
                    throw new Exception("_oIMediaControl variable is null");
                }

                PlayerState oPlayerState = GetCurrentState();

                // None is what GetCurrentState returns when the graph state could not be read, so
                // it is treated as an error.
                if (oPlayerState == PlayerState.None)
                {
                    throw new Exception("Exception occurred while rendering audio file");
                }
                // A running or paused graph is stopped before RenderFile adds the filters for the
                // file.
                if (oPlayerState != PlayerState.Stopped)
                {
                    _oIMediaControl.Stop();
                }
                
                _oIMediaControl.RenderFile(sFilePath);

                bReturn = true;
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "RenderFile", string.Empty, exp);
            }
            return bReturn;
        }

        /// <summary>
        /// Renders the file
        /// </summary>
        public override bool RenderFile(string sFilePath, string sOutputDeviceNme)
        {
            bool bReturn = false;
            try
            {
                // With an existing graph, the graph and sink are stopped, the file is rendered
                // into the graph, and then the whole graph is released through CleanImp;
                // InitilizeObjects then builds a new graph for sFilePath. Without a graph, only
                // the build step runs.
                if (_oIGraphBuilder != null)
                {
                    if (_oIMediaControl == null)
                    {
                        throw new Exception("_oIMediaControl variable is null");
                    }
                    if (_oITSSink == null)
                    {
                        throw new Exception("_oITSSink variable is null");
                    }
                    PlayerState oPlayerState = GetCurrentState();

                    if (oPlayerState == PlayerState.None)
                    {
                        throw new Exception("Exception occurred while rendering audio file");
                    }
                    if (oPlayerState != PlayerState.Stopped)
                    {
                        _oIMediaControl.Stop();
                        _oITSSink.StopRemotePlayback();
                    }

                    _oIMediaControl.RenderFile(sFilePath);
                    // CleanImp cancels any seek or position task and waits for it before releasing
                    // the interfaces.
                    CleanImp();
                }
                // Rebuilds the full graph with the requested output device.
                if (!InitilizeObjects(sFilePath, sOutputDeviceNme))
                {
                    throw new Exception("Exception occurred while initializing objects");
                }
                

                bReturn = true;
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImplTS", "RenderFile", string.Empty, exp);
            }
            return bReturn;
        }

        /// <summary>
        /// Connects the out pin of the  first filter with the in pin of the second filter 
        /// </summary>
        private bool ConnectFilters(IBaseFilter fltSource, IBaseFilter fltDest)
        {
            // Returns true only when Connect succeeds; a missing pin or a refused connection
            // throws and is logged.
            bool bReturn = false;
            try
            {
                IPin oOutPin;
                IPin oInPin;

                //Get the out pin from the source filter
                oOutPin = GetOutputPin(fltSource);

                //Get the in pin from the dest filter
                oInPin = GetInputPin(fltDest);

                // IGraphBuilder.Connect may insert intermediate filters when the two pins cannot
                // connect directly.
                _oIGraphBuilder.Connect(oOutPin, oInPin);

                bReturn = true;

                // The pin references obtained by the helpers are released once the pins are
                // connected.
                Marshal.ReleaseComObject(oOutPin);
                Marshal.ReleaseComObject(oInPin);

            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "ConnectFilters", string.Empty, exp);
            }
            return bReturn;
        }

        /// <summary>
        /// This method returns the Input pin of a filter
        /// </summary>
        private IPin GetInputPin(IBaseFilter filter)
        {
            IEnumPins enumPins = null;
            IPin pin = null;
            _PinDirection direc;

            uint nFetched=0;

            //Get the pins of the filter
            filter.EnumPins(out enumPins);

            // Stops at the first input pin; the loop also ends when Next fetches nothing.
            do
            {
                enumPins.Next(1, out pin, out nFetched);
                pin.QueryDirection(out direc);
            }
            while ((direc != _PinDirection.PINDIR_INPUT) && (nFetched != 0));

            return pin;
        }


        /// <summary>
        /// This method returns the output pin of the given filter
        /// </summary>
        private IPin GetOutputPin(IBaseFilter filter)
        {
            IEnumPins enumPins = null;
            IPin pin;
            uint nFetched = 0;
            _PinDirection direc;

            //Get the pins of the filter
            filter.EnumPins(out enumPins);

            do
            {
                enumPins.Next(1, out pin, out nFetched);

                // An exhausted enumerator breaks out before QueryDirection is called.
                if (nFetched == 0)
                {
                    break;
                }

                pin.QueryDirection(out direc);
            }
            while (direc != _PinDirection.PINDIR_OUTPUT);

            return pin;
        }

        /// <summary>
        /// These public overloads with an out parameter go through GetPin, which matches on the
        /// direction from QueryPinInfo.
        /// </summary>
        public void GetInputPin(IBaseFilter pFilter, out IPin ppOut)
        {
            GetPin(pFilter, _PinDirection.PINDIR_INPUT, out ppOut);
        }

        /// <summary>
        /// Returns Output pin
        /// </summary>
        public void GetOutputPin(IBaseFilter pFilter, out IPin ppOut)
        {
            GetPin(pFilter, _PinDirection.PINDIR_OUTPUT, out ppOut);
        }

        /// <summary>
        /// pPinOut stays null unless a pin of the wanted direction is found; exceptions are logged,
        /// not thrown.
        /// </summary>
        public void GetPin(IBaseFilter pFilter, _PinDirection pinDirection, out IPin pPinOut)
        {
            //Set variable to null
            pPinOut = null;
            try
            {
                //Create an enumertor variable
                IEnumPins pEnum;
                //Fill in the enumerator from the filter
                pFilter.EnumPins(out pEnum);

                //Create a pin
                IPin pTempPin;

                //Number of pins fetched
                uint nFetched;

                //Create a pin description
                _PinInfo pinInfo;
                // Runs until a matching pin is found or a call throws; there is no other exit.
                while (true)
                {

                    //Read in the pins from the enumerator
                    pEnum.Next(1, out pTempPin, out nFetched);

                    //Query the pin for its infomation
                    pTempPin.QueryPinInfo(out pinInfo);

                    //Check if the pin direction matches
                    if (pinInfo.dir == pinDirection)
                    {
                        // The matching pin is handed to the caller unreleased, so the caller owns
                        // that reference.
                        pPinOut = pTempPin;
                        break;
                    }

                    // Pins that do not match are released straight away.
                    Marshal.ReleaseComObject(pTempPin);
                }

                Marshal.ReleaseComObject(pEnum);
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "GetPin", string.Empty, exp);
            }
        }

        /// <summary>
        /// Releases all the filters and interfaces
        /// </summary>
        public override void Clean()
        {
            try
            {
                // Release runs on a thread-pool task, and this call waits for it to finish.
                Task.Factory.StartNew(() => CleanImp()).Wait();
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "Clean", string.Empty, exp);
            }
        }

        private void CleanImp()
        {
            try
            {
                // The background loops are cancelled and awaited first, so neither touches an
                // interface after it has been released below.
                if (_oCancellationTokenSourceSeek != null && _oSeekTask != null)
                {
                    _oCancellationTokenSourceSeek.Cancel();
                    _oSeekTask.Wait();
                }
                if (_oCancelTokenSourceUpdatePos != null && _oTskUpdateCurrentPosition != null)
                {
                    _oCancelTokenSourceUpdatePos.Cancel();
                    _oTskUpdateCurrentPosition.Wait();
                }
                // A running or paused graph is stopped, and the remote sink with it, before
                // anything is released.
                if (_oIMediaControl != null && GetCurrentState() != PlayerState.Stopped)
                {
                    _oIMediaControl.Stop();
                    if (_oITSSink != null)
                    {
                        _oITSSink.StopRemotePlayback();
                    }
                    // A short 10 ms pause after stopping, before the releases begin.
                    Thread.Sleep(10);
                }
                // The releases run from the interfaces cast off the builder, through the sink, the
                // filters and the controller interfaces, down to the builder last; each field is
                // nulled, so later calls hit their null checks.
                if (_oIMediaEventEx != null)
                {
                    Marshal.FinalReleaseComObject(_oIMediaEventEx);
                    _oIMediaEventEx = null;
                }
                if (_oIMediaSeeking != null)
                {
                    Marshal.FinalReleaseComObject(_oIMediaSeeking);
                    _oIMediaSeeking = null;
                }
                if (_oIMediaControl != null)
                {
                    Marshal.FinalReleaseComObject(_oIMediaControl);
                    _oIMediaControl = null;
                }
                if (_oIBaseTSSink != null)
                {
                    Marshal.FinalReleaseComObject(_oIBaseTSSink);
                    _oIBaseTSSink = null;
                }
                if (_oITSSink != null)
                {
                    Marshal.FinalReleaseComObject(_oITSSink);
                    _oITSSink = null;
                }
                if (_oIBaseFilterSpeed != null)
                {
                    Marshal.FinalReleaseComObject(_oIBaseFilterSpeed);
                    _oIBaseFilterSpeed = null;
                }
                if (_oISpeedControllerProp != null)
                {
                    Marshal.FinalReleaseComObject(_oISpeedControllerProp);
                    _oISpeedControllerProp = null;
                }
                if (_oIBaseFilterTone != null)
                {
                    Marshal.FinalReleaseComObject(_oIBaseFilterTone);
                    _oIBaseFilterTone = null;
                }
                if (_oIToneControllerProp != null)
                {
                    Marshal.FinalReleaseComObject(_oIToneControllerProp);
                    _oIToneControllerProp = null;
                }
                if (_oIWaveParserFilter != null)
                {
                    Marshal.FinalReleaseComObject(_oIWaveParserFilter);
                    _oIWaveParserFilter = null;
                }
                if (_oISourceFilter != null)
                {
                    Marshal.FinalReleaseComObject(_oISourceFilter);
                    _oISourceFilter = null;
                }
                if (_oIGraphBuilder != null)
                {
                    Marshal.FinalReleaseComObject(_oIGraphBuilder);
                    _oIGraphBuilder = null;
                }
                // Clearing the task fields makes IsSeeking report false and lets
                // UpdatePositionChange start a new loop for the next graph.
                _oSeekTask = null;
                _oTskUpdateCurrentPosition = null;
                _oCancellationTokenSourceSeek = null;
                _oCancelTokenSourceUpdatePos = null;
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "Clean", string.Empty, exp);
            }
        }

        /// <summary>
        /// Starts playing the audio
        /// </summary>
        public override bool Play()
        {
            bool bReturn = false;
            try
            {
                // If the graph is already running, PlayImp returns false, so this path logs an
                // exception and returns false without touching the position loop or _CurrentState.
                if (!Task<bool>.Factory.StartNew(() => PlayImp()).Result)
                {
                    throw new Exception("Exception occurred while playing");
                }
                // Starts the position loop if it is not running, then records Running for later
                // event arguments.
                UpdatePositionChange();
                _CurrentState = PlayerState.Running;
                bReturn = true;
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "Play", string.Empty, exp);
            }
            return bReturn;
        }

        private bool PlayImp()
        {
            bool bReturn = false;
            try
            {
                // The state is read on the worker thread; None signals an unreadable state and
                // fails the call.
                PlayerState oPlayerState = GetCurrentState();
                if (oPlayerState == PlayerState.None)
                {
                    throw new Exception("PlayerState is none");
                }
                if (oPlayerState != PlayerState.Running)
                {
                    if (_oIMediaControl == null)
                    {
                        throw new Exception("_oIMediaControl variable is null");
                    }
                    if (_oITSSink == null)
                    {
                        throw new Exception("_oITSSink is null");
                    }
                    // Any active seek is stopped first; when the seek had paused at the file
                    // start, StopSeek itself calls Play, and the nested PlayImp then finds no seek
                    // running.
                    if (IsSeeking())
                    {
                        StopSeek();
                    }

                    // The remote sink is started before the graph runs.
                    _oITSSink.StartRemotePlayback();
                    _oIMediaControl.Run();
                    bReturn = true;
                }
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "Play", string.Empty, exp);
            }
            return bReturn;
        }

        /// <summary>
        /// Pauses the audio
        /// </summary>
        public override bool Pause()
        {
            bool bReturn = false;
            try
            {
                // Blocks on PauseImp; an already paused graph makes PauseImp return false, so
                // Pause returns false too.
                if (!Task<bool>.Factory.StartNew(() => PauseImp()).Result)
                {
                    throw new Exception("Exception occurred while pausing");
                }
                bReturn = true;
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "Pause", string.Empty, exp);
            }
            return bReturn;
        }

        private bool PauseImp()
        {
            bool bReturn = false;
            try
            {
                PlayerState oPlayerState = GetCurrentState();
                if (oPlayerState == PlayerState.None)
                {
                    throw new Exception("PlayerState is none");
                }
                if (oPlayerState != PlayerState.Paused)
                {
                    if (_oIMediaControl == null)
                    {
                        throw new Exception("_oIMediaControl variable is null");
                    }
                    if (_oITSSink == null)
                    {
                        throw new Exception("_oITSSink variable is null");
                    }
                    // Any seek is stopped before pausing, so the seek loop cannot reposition the
                    // paused graph.
                    if (IsSeeking())
                    {
                        StopSeek();
                    }
                    // The graph pauses first, then the remote sink stops.
                    _oIMediaControl.Pause();
                    _oITSSink.StopRemotePlayback();
                    _CurrentState = PlayerState.Paused;
                    bReturn = true;
                    // Ends the position loop, which also raises OnUpdatePositionStop with Paused.
                    StopUpdatingPositionChange();
                }
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "Pause", string.Empty, exp);
            }
            return bReturn;
        }

        /// <summary>
        /// Stops the audio
        /// </summary>
        public override bool Stop()
        {
            bool bReturn = false;
            try
            {
                // Stopped and None return false without starting a task; other states run StopImp,
                // which checks the state again on the worker thread.
                switch (GetCurrentState())
                {
                    case PlayerState.Stopped:
                        break;
                    case PlayerState.None:
                        break;
                    default:
                        if (!Task<bool>.Factory.StartNew(() => StopImp()).Result)
                        {
                            throw new Exception("Exception occurred while setting stop playing");
                        }
                        bReturn = true;
                        break;
                }
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "Stop", string.Empty, exp);
            }
            return bReturn;
        }

        private bool StopImp()
        {
            bool bReturn = false;
            try
            {
                switch (GetCurrentState())
                {
                    case PlayerState.Stopped:
                        break;
                    case PlayerState.None:
                        break;
                    default:
                        if (_oIMediaControl == null)
                        {
                            throw new Exception("_oIMediaControl variable is null");
                        }
                        if (_oITSSink == null)
                        {
                            throw new Exception("_oITSSink variable is null");
                        }
                        // The graph stop, sink stop and state change happen together; the position
                        // loop is then cancelled and awaited.
                        _oIMediaControl.Stop();
                        _oITSSink.StopRemotePlayback();
                        _CurrentState = PlayerState.Stopped;
                        StopUpdatingPositionChange();
                        bReturn = true;
                        break;
                }
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "StopImp", string.Empty, exp);
            }
            return bReturn;
        }

        /// <summary>
        /// Stops the seeking and the audio
        /// </summary>
        public override bool StopWithSeek()
        {
            bool bReturn = false;
            try
            {
                if (!Task<bool>.Factory.StartNew(() => StopWithSeekImp()).Result)
                {
                    throw new Exception("Exception occurred while stop with seek");
                }
                // The position loop is cancelled a second time here; when StopWithSeekImp already
                // did so, the wait returns at once because the task has finished, and
                // OnUpdatePositionStop is raised again.
                StopUpdatingPositionChange();
                bReturn = true;
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "StopWithSeek", "Stop", string.Empty, exp);
            }
            return bReturn;
        }

        private bool StopWithSeekImp()
        {
            bool bReturn = false;
            try
            {
                // The state is read before StopSeek, which may restart playback; a graph that was
                // paused therefore still falls into the default branch and is stopped.
                PlayerState oPlayerState = GetCurrentState();
                if (IsSeeking())
                {
                    StopSeek();
                }
                switch (oPlayerState)
                {
                    case PlayerState.Stopped:
                        break;
                    case PlayerState.None:
                        break;
                    default:
                        if (_oIMediaControl == null)
                        {
                            throw new Exception("_oIMediaControl variable is null");
                        }
                        if (_oITSSink == null)
                        {
                            throw new Exception("_oIMediaControl variable is null");
                        }
                        _oIMediaControl.Stop();
                        _oITSSink.StopRemotePlayback();
                        _CurrentState = PlayerState.Stopped;
                        StopUpdatingPositionChange();
                        break;
                }
                // Unlike StopImp, this reports success for a graph that was already stopped.
                bReturn = true;
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "StopWithSeekImp", "Stop", string.Empty, exp);
            }
            return bReturn;
        }

        /// <summary>
        /// Returns the current state of the graph
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public override PlayerState GetCurrentState()
        {
            // Synchronized on this instance, so callers on the seek and position tasks read the
            // state one at a time.
            int nState;
            PlayerState oPlayerState = PlayerState.None;
            try
            {
                if (_oIMediaControl == null)
                {
                    throw new Exception("_oIMediaControl variable is null");
                }
                // Waits up to 100 ms for a pending transition before returning the state.
                _oIMediaControl.GetState(100, out nState);
                // The state code of the graph is cast straight to PlayerState, so those enum
                // values have to match the graph's stopped, paused and running codes.
                oPlayerState = (PlayerState)nState;
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "GetCurrentState", string.Empty, exp);
            }
            // Any failure, including a graph that is not built, returns None; callers treat None
            // as an error.
            return oPlayerState;
        }

        /// <summary>
        /// Moves the audio position to the start
        /// </summary>
        public override bool Home()
        {
            bool bReturn = false;
            VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "Home", "Inside home");
            try
            {
                // Any seek is stopped before the position is moved back to zero.
                if (IsSeeking())
                {
                    StopSeek();
                }
                // Sets the current position to 0 as an absolute time and leaves the stop position
                // unchanged.
                SetPositions(0, _nAM_SEEKING_AbsolutePositioning, 0, _nAM_SEEKING_NoPositioning);
                bReturn = true;
                PlayerState oPlayerState = GetCurrentState();
                if (oPlayerState == PlayerState.None)
                {
                    throw new Exception("PlayerState is none");
                }
                _CurrentState = PlayerState.Home;
                // A running graph has the position loop reporting the new position; otherwise a
                // single OnPositionChanged with position 0 and state Home is raised here.
                if (oPlayerState != PlayerState.Running)
                {
                    AudioEventArgs oArgs = new AudioEventArgs();
                    oArgs.CurrentState = _CurrentState;
                    oArgs.CurrentPosition = 0;
                    OnPositionChanged(this, oArgs);
                }
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "Home", string.Empty, exp);
            }
            return bReturn;
        }

        /// <summary>
        /// Sets the current and stop positions
        /// </summary>
        public override bool SetPositions(long lCurrentPosition, uint nCurrentFlag, long lStopPosition, uint nStopFlag)
        {
            bool bReturn = false;
            try
            {
                // Positions are in 100-nanosecond media time; the flags are seeking flags such as
                // the two fields at the top of the class.
                if (!Task<bool>.Factory.StartNew(() => SetPositionsImp(lCurrentPosition, nCurrentFlag, lStopPosition, nStopFlag)).Result)
                {
                    throw new Exception("Exception occurred while setting positions");
                }
                bReturn = true;
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "SetPositions", string.Empty, exp);
            }
            return bReturn;
        }

        private bool SetPositionsImp(long lCurrentPosition, uint nCurrentFlag, long lStopPosition, uint nStopFlag)
        {
            bool bReturn = false;
            try
            {
                if (_oIMediaSeeking == null)
                {
                    throw new Exception("_oIMediaSeeking variable is null");
                }
                if (_oITSSink == null)
                {
                    throw new Exception("_oITSSink variable is null");
                }
                // Without segment seeking, the requested stop is kept for the position loop: a
                // non-zero stop flag stores lStopPosition and a zero flag resets it to
                // long.MaxValue. For example, Play(start, stop) passes flag 1, so the loop later
                // pauses at stop.
                if (!_bCanSeekSegments)
                {
                    if (nStopFlag != 0)
                    {
                        _lStopPosition = lStopPosition;
                    }
                    else
                    {
                        _lStopPosition = long.MaxValue;
                    }
                }
                lock (new object())
                {
                    // Both positions go to the graph by reference, together with their flags.
                    _oIMediaSeeking.SetPositions(ref lCurrentPosition, nCurrentFlag, ref lStopPosition, nStopFlag);
                    // Only absolute current positions are mirrored into the scrubbing helper; with
                    // the no-positioning flag, the helper keeps its value.
                    if (_nAM_SEEKING_AbsolutePositioning == nCurrentFlag)
                    {
                        _oTSScrubbingHelper.set_position(lCurrentPosition);
                    }
                    // The sink is flushed after the reposition, and the catch flushes it as well,
                    // so it is flushed whether or not SetPositions succeeded.
                    _oITSSink.FlushBuffers();
                }
                bReturn = true;
            }
            catch (Exception exp)
            {
                _oITSSink.FlushBuffers();
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "SetPositionsImp", string.Empty, exp);
            }
            return bReturn;
        }

        /// <summary>
        /// Returns the current position in media time
        /// </summary>
        public override bool GetCurrentPosition(out long lCurrentPosition)
        {
            bool bReturn = false;
            lCurrentPosition = 0;
            try
            {
                // The result is in media time from the scrubbing helper; -1 is the failure
                // sentinel of GetCurrentPositionImp.
                Task<long> oTask = Task<long>.Factory.StartNew(() => GetCurrentPositionImp());
                if (oTask.Result == -1)
                {
                    throw new Exception("Exception occurred while getting speed value");
                }
                lCurrentPosition = oTask.Result;
                bReturn = true;
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "GetPositions", string.Empty, exp);
            }
            return bReturn;
        }

        private long GetCurrentPositionImp()
        {
            long lPosition = -1;
            try
            {
                // The position comes from the scrubbing helper, not from the IMediaSeeking
                // interface of the graph.
                lPosition = _oTSScrubbingHelper.get_position(lPosition);
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "GetCurrentPositionImp", string.Empty, exp);
            }
            return lPosition;
        }

        /// <summary>
        /// Returns the duration in media time
        /// </summary>
        public override bool GetDuration(out long lDuration)
        {
            bool bReturn = false;
            lDuration = 0;
            try
            {
                // -1 is the failure sentinel of GetDurationImp; the duration is in media time.
                Task<long> oTask = Task<long>.Factory.StartNew(() => GetDurationImp());
                if (oTask.Result == -1)
                {
                    throw new Exception("Exception occurred while getting duration");
                }
                lDuration = oTask.Result;
                bReturn = true;
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "GetDuration", string.Empty, exp);
            }
            return bReturn;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        private long GetDurationImp()
        {
            // Stays -1 when the seeking interface is missing or GetDuration throws.
            long lDuration = -1;
            try
            {
                if (_oIMediaSeeking == null)
                {
                    throw new Exception("_oIMediaSeeking variable is null");
                }
                _oIMediaSeeking.GetDuration(out lDuration);
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "GetDurationImp", string.Empty, exp);
            }
            return lDuration;
        }

        /// <summary>
        /// Moves the audio position to the end
        /// </summary>
        public override bool End()
        {
            bool bReturn = false;
            try
            {
                // Order: stop any seek, stop the graph, read the duration, then move the current
                // position to it.
                if (IsSeeking())
                {
                    StopSeek();
                }
                Stop();
                long lDuration;
                if (!GetDuration(out lDuration))
                {
                    throw new Exception("Exception occured while trying to get duration");
                }
                // The current position jumps to the duration; the stop position is left as it was.
                SetPositions(lDuration, _nAM_SEEKING_AbsolutePositioning, lDuration, _nAM_SEEKING_NoPositioning);
                bReturn = true;
                // Media time to milliseconds: a duration of 600,000,000 is reported as 60,000.
                long lPosition = lDuration != 0 ? lDuration / 10000 : 0;
                AudioEventArgs oArgs = new AudioEventArgs();
                // The event carries the state from before End, which after the Stop above is
                // normally Stopped; End is recorded only afterwards.
                oArgs.CurrentState = _CurrentState;
                oArgs.CurrentPosition = lPosition;
                OnPositionChanged(this, oArgs);
                _CurrentState = PlayerState.End;
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "End", string.Empty, exp);
            }
            return bReturn;
        }

        /// <summary>
        /// Sets the playback volume
        /// </summary>
        public override bool SetVolume(int nValue)
        {
            bool bReturn = false;
            try
            {
                // The value is boxed to fit the StartNew overload that passes one state object to
                // SetVolumeImp.
                object oValue = nValue;
                if (!Task<bool>.Factory.StartNew(SetVolumeImp, oValue).Result)
                {
                    throw new Exception("Exception occurred while setting volume");
                }
                bReturn = true;
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "SetVolume", string.Empty, exp);
            }
            return bReturn;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        private bool SetVolumeImp(object oValue)
        {
            bool bReturn = false;
            try
            {
                if (_oITSSink == null)
                {
                    throw new Exception("_oITSSink variable is null");
                }
                int nValue = (int)oValue;
                // Values outside -10000 to 0 are rejected and the call returns false; Seek passes
                // -10000 to mute.
                if (nValue < _nMinVolume || nValue > _nMaxVolume)
                {
                    throw new Exception("nValue value is out of range");
                }
                // The volume is set on the remote sink, not on a graph filter.
                _oITSSink.SetPlaybackVolume(nValue);
                bReturn = true;
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "SetVolume", string.Empty, exp);
            }
            return bReturn;
        }

        /// <summary>
        /// Returns the playback volume
        /// </summary>
        public override bool GetVolume(out int nValue)
        {
            // Left at 1 when reading fails.
            nValue = 1;
            bool bReturn = false;
            try
            {
                Task<long> oTask = Task<long>.Factory.StartNew(() => GetVolumeImp());
                if (oTask.Result == long.MinValue)
                {
                    throw new Exception("volume value is invalid");
                }
                // The sink reports an int, which GetVolumeImp widens to long and this line narrows
                // back.
                nValue = (int)oTask.Result;
                bReturn = true;
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "GetVolume", string.Empty, exp);
            }
            return bReturn;
        }

        private long GetVolumeImp()
        {
            // Passed by reference to the sink, which overwrites it with the current volume.
            int nVolume = int.MinValue;
            try
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "GetVolumeImp", "inside volume");
                if (_oITSSink == null)
                {
                    throw new Exception("_oITSSink variable is null");
                }
                _oITSSink.GetPlaybackVolume(ref nVolume);
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "GetVolumeImp", "volume=" + nVolume.ToString());
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "GetVolumeImp", string.Empty, exp);
            }
            return nVolume;
        }

        /// <summary>
        /// Sets the playback speed
        /// </summary>
        public override bool SetSpeed(double dValue)
        {
            bool bReturn = false;
            try
            {
                // dValue is boxed for the StartNew overload that passes a state object.
                if (!Task<bool>.Factory.StartNew(SetSpeedControllerPropImp, (object)dValue).Result)
                {
                    throw new Exception("Exception occurred while setting speed");
                }
                bReturn = true;
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "SetSpeed", string.Empty, exp);
            }
            return bReturn;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public override bool SetSpeedControllerPropImp(object oValue)
        {
            bool bReturn = false;
            try
            {
                double dValue = (double)oValue;
                if (_oISpeedControllerProp == null)
                {
                    throw new Exception("_oISpeedControllerProp variable is null");
                }
                // Speeds outside 0.5 to 2.0 are rejected; Seek caps its winding rate at 2 before
                // calling here for that reason.
                if (dValue < _dMinRate || dValue > _dMaxRate)
                {
                    throw new Exception("dValue value is out of range");
                }
                // Example: speed 2.0 becomes a filter rate of 0.5 for the speed filter and the
                // scrubbing helper, while the sink receives 2.0 as a float.
                double dRate = 1 / dValue;
                _oISpeedControllerProp.put_Rate(dRate);
                _oTSScrubbingHelper.set_rate(dRate);
                _oITSSink.SetPlaybackSpeed((float)dValue);
                bReturn = true;
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "SetSpeedControllerPropImp", string.Empty, exp);
            }
            return bReturn;
        }

        /// <summary>
        /// Returns the playback speed
        /// </summary>
        public override bool GetSpeed(out double dValue)
        {
            bool bReturn = false;
            dValue = -1;
            try
            {
                Task<double> oTask = Task<double>.Factory.StartNew(() => GetSpeedControllerPropImp());
                if (oTask.Result == -1)
                {
                    throw new Exception("Exception occurred while getting speed value");
                }
                // The filter holds the reciprocal, so a stored rate of 0.5 is reported as speed
                // 2.0.
                dValue = 1 / oTask.Result;
                bReturn = true;
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "GetSpeed", string.Empty, exp);
            }
            return bReturn;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public override double GetSpeedControllerPropImp()
        {
            // -1 signals failure; get_Rate overwrites it on success.
            double dRate = -1;
            try
            {
                if (_oISpeedControllerProp == null)
                {
                    throw new Exception("_oISpeedControllerProp variable is null");
                }
                _oISpeedControllerProp.get_Rate(ref dRate);
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "GetSpeedControllerPropImp", string.Empty, exp);
            }
            return dRate;
        }

        /// <summary>
        /// Sets the tone level and range
        /// </summary>
        public override bool SetTone(long lLevel, long lRange)
        {
            bool bReturn = false;
            try
            {
                // The lambda passes the two longs to object parameters; they are boxed as long,
                // which is what the unboxing casts in the Imp expect.
                if (!Task<bool>.Factory.StartNew(() => SetToneControllerPropImp(lLevel, lRange)).Result)
                {
                    throw new Exception("Exception occurred while setting tone");
                }
                bReturn = true;
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "SetToneControllerProp", string.Empty, exp);
            }
            return bReturn;
        }

        private bool SetToneControllerPropImp(object oLevel, object oRange)
        {
            bool bReturn = false;
            try
            {
                long lLevel = (long)oLevel;
                long lRange = (long)oRange;
                if (_oIToneControllerProp == null)
                {
                    throw new Exception("_oIToneControllerProp variable is null");
                }
                // The level must lie in -16384 to 16384 and the range in -1 to 16384; either
                // violation returns false without touching the filter.
                if (lLevel < _lMinToneLevel || lLevel > _lMaxToneLevel)
                {
                    throw new Exception("lLevel value is out of range");
                }
                if (lRange < _lMinToneRange || lRange > _lMaxToneRange)
                {
                    throw new Exception("lRange value is out of range");
                }
                // The range is written before the level.
                _oIToneControllerProp.put_Range(lRange);
                _oIToneControllerProp.put_Level(lLevel);
                bReturn = true;
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "SetToneControllerPropImp", string.Empty, exp);
            }
            return bReturn;
        }

        /// <summary>
        /// Stops seeking
        /// </summary>
        public override bool StopSeek()
        {
            bool bReturn = false;
            try
            {
                // Without a seek task this throws and returns false, so calling it before any
                // StartSeek only logs an error.
                if (_oSeekTask == null)
                {
                    throw new Exception("_oSeekTask is null");
                }

                // Cancellation is cooperative: the loop notices the token at the top of its next
                // pass, and Wait blocks until Seek has finished, including its speed and volume
                // restore for cue and review.
                _oCancellationTokenSourceSeek.Cancel();
                _oSeekTask.Wait();

                // A review that reached the file start left the graph paused; playback restarts
                // here and OnPlaying is raised.
                if (_bPausedWhileSeek)
                {
                    Play();
                    OnPlaying();
                }

                _bPausedWhileSeek = false;

                bReturn = true;

            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "StopSeek", string.Empty, exp);
            }
            return bReturn;
        }

        /// <summary>
        /// Runs on the seek task. Rewind and forward stop the graph and step the position; cue and
        /// review keep it playing at a winding speed while nudging the position. Steps are at least
        /// 600 ms apart and move the position by the elapsed milliseconds times the winding rate.
        /// The loop ends on cancellation or at an end of the file, after which speed and volume are
        /// restored for cue and review.
        /// </summary>
        private void Seek(object oCalToken)
        {

            // User speed saved for cue and review and restored afterwards; it is -1 until read.
            double dCurrentSpeed = -1;
            // Volume before a cue or review, restored at the end.
            int nCurrentVolume = 0;
            long lEndPos;
            long lCurPos = 0;//This has to be cleared always, if not with the audio Player edit the audio platyer crashes
            long moveTime;
            long targetTime = 0;
            int     tick;
            // int.MaxValue marks that no step has been taken yet, so the first step uses the 50 ms
            // default distance.
            int     prevTick = int.MaxValue;
            int     elapsedMSec = 0;
            double  dRateToSet = 0;
            // Set when a step hits either end of the file; with Forward, it leads to an
            // end-of-stream event after the loop.
            bool    bIsDayDreamSound = false;
            // Zero makes the cue/review setup block run; it is set to 1 afterwards and reset to 0
            // when review nears the end.
            int     nCheckLoop = 0;
            double  dRate = 0;
            PlayerState oPlayerState = PlayerState.None;
            AudioEventArgs oArgs = null;
            // Copied once, so a later StartSeek that changes the field does not switch the mode of
            // this loop midway.
            SeekState oSeekState = _oCurrentSeekState;
            try
            {

                // The token arrives as the task's state object, so cancellation is only seen where
                // IsCancellationRequested is checked.
                var cts = (System.Threading.CancellationToken)oCalToken;
                if (cts.IsCancellationRequested)
                    throw new Exception("Seek Cancelled");
                        oPlayerState = GetCurrentState();
                if (oPlayerState == PlayerState.None)
                {
                    throw new Exception("PlayerState is none");
                }

                // Rewind and forward move a stopped graph; the graph and sink are stopped first if
                // needed.
                if (oSeekState == SeekState.Rewind || oSeekState == SeekState.Forward)
                {
                    if (oPlayerState != PlayerState.Stopped)
                    {
                        if (_oIMediaControl == null)
                        {
                            throw new Exception("_oIMediaControl variable is null");
                        }
                        if (_oITSSink == null)
                        {
                            throw new Exception("_oITSSink variable is null");
                        }
                        _oIMediaControl.Stop();
                        _oITSSink.StopRemotePlayback();
                    }

                }
                // Cue and review keep playing: the user's speed is saved, converted from the
                // filter rate back to speed, and the volume is saved and muted when the
                // configuration value is zero.
                if (oSeekState == SeekState.Cue || oSeekState == SeekState.Review)
                {
                    dCurrentSpeed = GetSpeedControllerPropImp();
                    dCurrentSpeed = 1/dCurrentSpeed;
                    if (dCurrentSpeed == -1)
                    {
                        throw new Exception("Failed to get speed value");
                    }

                    nCurrentVolume = (int)GetVolumeImp();
                    if ((_nSupprtPlayBckDrngCueRev == 0) && !SetVolumeImp(_nMinVolume))
                    {
                        throw new Exception("Failed to set volume");
                    }

                }

                // Each seek starts at winding level 1.
                _nElapsedSecond = 0;
                lEndPos = GetDurationImp();

                if (lEndPos == -1 )
                {
                    throw new Exception("Exception occurred while getting duration");
                }
                // Duration in milliseconds, for comparison with positions from
                // GetCurrentMediaPositions.
                long lEndPositionInMS = lEndPos/10000;


                // Starts position reporting for the seek unless the loop is already running.
                UpdatePositionChange();

                // Counts seconds for GetCurrentSpeed; the finally block disables it.
                _oTimer = new Timer(1000); // 1 second
                _oTimer.Elapsed += new ElapsedEventHandler(_oTimer_Elapsed);
                _oTimer.Start();


                while (true)//10000000 == 1 second
                {

                    try
                    {
                        // Checked on every pass, including passes that end early with continue.
                        if (cts.IsCancellationRequested)
                            break;


                        // Winding rate for the elapsed seconds; 0 if no configuration was loaded.
                        dRate = GetCurrentSpeed();
                        if (oSeekState == SeekState.Cue || oSeekState == SeekState.Review)
                        {
                            if (oSeekState == SeekState.Review)
                            {
                                // Within 200 ms of the end, review reruns the setup block.
                                // Example: with an end of 60,000 ms, a position of 59,850 gives
                                // 60,050, which is past the end, so nCheckLoop drops to 0.
                                long OFFSET = 200;
                                if (!GetCurrentMediaPositions(out lCurPos))
                                {
                                    throw new Exception("Failed to get current media position");
                                }

                                if (lCurPos + OFFSET > lEndPositionInMS)
                                {
                                    nCheckLoop = 0;
                                }
                            }

                            // Setup block: review moves the position back and cue moves it forward
                            // by 250 ms times the rate, then the filter speed is set to the rate
                            // capped at 2. Example: review at 10,000 ms with rate 1.5 moves back
                            // 375 ms, to 9,625 ms.
                            if (nCheckLoop <= 0)
                                {
                                    long current = 0;

                                    if (!GetCurrentMediaPositions(out current))
                                    {
                                        throw new Exception("Failed to get current media position");
                                    }

                                if (oSeekState == SeekState.Review && current > 0)
                                    {
                                        long sub_t = (long)(250 * dRate);
                                        // Review never goes below zero: a position at or under the
                                        // step becomes 0.
                                        if (current <= sub_t)
                                        {
                                            current = 0;
                                        }
                                        else
                                        {
                                            current -= sub_t;
                                        }
                                    }

                                if (oSeekState == SeekState.Cue && current < lEndPos)
                                    {
                                        long add_t = (long)(250 * dRate);
                                        current += add_t;
                                    }

                                // Milliseconds back to media time: 9,625 ms becomes 96,250,000.
                                SetPositionsImp(current * 10000,
                                    _nAM_SEEKING_AbsolutePositioning,
                                    0, _nAM_SEEKING_NoPositioning);

                                // Capped at 2 because SetSpeedControllerPropImp rejects speeds
                                // above _dMaxRate.
                                if (dRate > 2)
                                    {
                                        dRateToSet = 2;
                                    }
                                    else
                                    {
                                        dRateToSet = dRate;
                                    }
                           
                               
                                SetSpeedControllerPropImp(dRateToSet);
                                nCheckLoop = 1;
                                
                                }

                        }
                    }
                    catch(Exception exp)
                    {
                        // Errors in the cue/review block are logged, and the pass goes on to the
                        // timed step.
                        VRLog.Output(VRLog.LogType.Error, "TWDictationOperations", "MapAudioPositionToText", string.Empty, exp);
                    }


                    // Default step for the first pass: 50 ms times the rate.
                    moveTime = (long)(50 * dRate);//Speed x 6 rewind and Cue review without time. using speed.
                    tick = Environment.TickCount;
                    if (prevTick != int.MaxValue)
                    {
                        // No time has passed since the last step, so the pass starts over without
                        // sleeping.
                        if (tick <= prevTick)
                        {
                            continue;   //  wait more
                        }
                        else
                        {
                            // Steps are at least 600 ms apart and move by the elapsed time times
                            // the rate. Example: 650 ms at rate 4 moves 2,600 ms.
                            elapsedMSec = tick - prevTick;
                            if (elapsedMSec < 600)  //  at least xx mSec before from previous seek
                            {
                                continue; //  more wait
                            }
                            moveTime = (long)(elapsedMSec * dRate);
                        }
                    }
                    prevTick = tick;

                    // Position in milliseconds, clamped to the duration.
                    if (!GetCurrentMediaPositions(out lCurPos))
                    {
                        throw new Exception("Failed to get current media position");
                    }

                    if (oSeekState == SeekState.Rewind || oSeekState == SeekState.Review)
                    {

                        if (oSeekState == SeekState.Review)
                        {
                            if (dRate > 2)
                            {
                                dRateToSet = 2;
                            }
                            else
                            {
                                dRateToSet = dRate;
                            }


                            // Review also adds twice the capped rate per elapsed millisecond.
                            // Example: 650 ms at rate 1.5 gives 975 + 650 × 3 = 2,925 ms back.
                            moveTime += (long)(elapsedMSec * (dRateToSet * 2));

                            
                        }

                        // Target in media time. Example: 10,000 ms minus 2,925 ms is 7,075 ms, or
                        // 70,750,000.
                        targetTime = (lCurPos - moveTime) * 10000;

                        // Passing the start: rewind jumps to 0 and ends the loop; review parks at
                        // 0, pauses the graph and sink, and keeps looping until cancelled.
                        if (targetTime < 0)
                        {

                            targetTime = 0;
                            if (oSeekState == SeekState.Rewind)
                            {
                                _bReviewFromMenu = false;

                                bIsDayDreamSound = true;

                                    SetPositionsImp(targetTime, _nAM_SEEKING_AbsolutePositioning,
                                        0, _nAM_SEEKING_NoPositioning);
                                break;
                            }
                            else
                            {
                                if (_oIMediaControl == null)
                                {
                                    throw new Exception("_oIMediaControl is null");
                                }
                                SetPositionsImp(0,
                                              _nAM_SEEKING_AbsolutePositioning,
                                              0,_nAM_SEEKING_NoPositioning);
                                // StopSeek later sees this flag and restarts playback.
                                _bPausedWhileSeek = true;
                                _oIMediaControl.Pause();
                                _oITSSink.StopRemotePlayback();
                                // Marks that review reached the start; StartSeek clears it.
                                IsAudioStartPosition = true;
                            }
                        }
                        else
                        {
                            SetPositionsImp(targetTime, _nAM_SEEKING_AbsolutePositioning,
                                           0, _nAM_SEEKING_NoPositioning);
                        }

                    }
                    else if (oSeekState == SeekState.Forward || oSeekState == SeekState.Cue)
                    {
                        // Cue at a rate of exactly 1.5 or 2 does not reposition in this block, so
                        // the position advances only through playback at the speed set above.
                        bool bDoPlay = true;

                        if (oSeekState == SeekState.Cue)
                        {
                            if (dRate == 1.5 || dRate == 2)
                            {
                                bDoPlay = false;
                            }
                        }

                        // Forward target in media time; the distance uses the same timing as
                        // rewind, without the extra term that review adds.
                        targetTime = (lCurPos + moveTime) * 10000;



                        // Passing the end: jump to the duration, set the flag and leave the loop.
                        if (targetTime > lEndPos)
                        {

                            targetTime = lEndPos;
                            bIsDayDreamSound = true;

                            SetPositionsImp(targetTime, _nAM_SEEKING_AbsolutePositioning,
                                               0, _nAM_SEEKING_NoPositioning);
                          
                            break;
                        }
                        else
                        {

                            if (bDoPlay == true)
                            {

                                SetPositionsImp(targetTime,
                                                 _nAM_SEEKING_AbsolutePositioning,
                                                  0, _nAM_SEEKING_NoPositioning);
                            }
                        }

                    }
                }
                // The state read after the loop decides whether the position loop is stopped.
                oPlayerState = GetCurrentState();

                if (oPlayerState == PlayerState.None)
                {
                    throw new Exception("PlayerState is none");
                }

                // Cue and review restore the saved speed and volume; a failure here goes to the
                // catch, which tries the restore again.
                if (oSeekState == SeekState.Cue || oSeekState == SeekState.Review)
                {
                    if (!SetSpeedControllerPropImp(dCurrentSpeed))
                    {
                        throw new Exception("Failed to set speed");
                    }

                    if (!SetVolume(nCurrentVolume))
                    {
                        throw new Exception("Failed to set volume");
                    }
                }


                // Marks the seek as over for callers of GetCurrentSeekState.
                _oCurrentSeekState = SeekState.None;
                // When the graph is not running, as after rewind and forward, which stopped it,
                // the position loop is cancelled after a 100 ms pause; a running graph keeps
                // reporting.
                if (oPlayerState != PlayerState.Running)
                {
                    Thread.Sleep(100);
                    StopUpdatingPositionChange();

                }

                // Only a forward seek that reached the end reports end of stream, with IsStreamEnd
                // set.
                if (bIsDayDreamSound && oSeekState == SeekState.Forward)
                {
                    oArgs = new AudioEventArgs();
                    oArgs.CurrentState = _CurrentState;
                    oArgs.IsStreamEnd = true;

                    OnEndOfTheStream(this, oArgs);
                }

                // Raised on the normal path only, which includes loops ended by cancellation.
                OnSeekStop();

            }
            catch (Exception exp)
            {
                // Cue and review restore speed and volume after a failure as well; if the speed
                // was never read, it is still -1, which SetSpeedControllerPropImp rejects as out
                // of range.
                if (oSeekState == SeekState.Cue || oSeekState == SeekState.Review)
                {
                    SetSpeedControllerPropImp(dCurrentSpeed);
                    SetVolume(nCurrentVolume);
                }
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "Seek", string.Empty, exp);
            }
            finally
            {
                // The timer is disabled on every exit path.
                if (_oTimer != null && _oTimer.Enabled)
                {
                    _oTimer.Enabled = false;

                }


            }
        }

        /// <summary>
        /// Creates a thread which periodically updates the current position of the audio
        /// </summary>
        private void UpdatePositionChange()
        {
            try
            {
                // A new loop starts only when the current task's status is not Running; the old
                // task is replaced together with a fresh cancellation source.
                if (_oTskUpdateCurrentPosition == null || (_oTskUpdateCurrentPosition != null && _oTskUpdateCurrentPosition.Status != TaskStatus.Running))
                {
                    _oCancelTokenSourceUpdatePos = new CancellationTokenSource();
                    _oTskUpdateCurrentPosition = Task.Factory.StartNew(UpdatePositionChangeImp, _oCancelTokenSourceUpdatePos.Token);
                }
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "UpdatePositionChange", string.Empty, exp);
            }
        }


        /// <summary>
        /// Position loop: raises OnPositionChanged with the position in milliseconds on each pass.
        /// When the graph lacks segment seeking, it pauses or stops the graph once the position
        /// passes _lStopPosition, resets the stop and ends.
        /// </summary>
        private void UpdatePositionChangeImp(object oCalToken)
        {
         
            try
            {
                long nPMCurrent = 0;
                long nCurrentPosition = 0;
                AudioEventArgs oArgs = new AudioEventArgs();
                var cts = (System.Threading.CancellationToken)oCalToken;


                if (_oIMediaSeeking == null)
                {
                    throw new Exception("_oIMediaSeeking variable is null");
                }
                
                long nDuration;
                // The duration is read once, when the loop starts.
                _oIMediaSeeking.GetDuration(out nDuration);


                // Passes follow each other without a delay until cancellation or a stop position
                // ends the loop.
                while (true)
                {
                    if (cts.IsCancellationRequested)
                        break;

                    // The previous position is passed back into get_position on each pass.
                    nPMCurrent = _oTSScrubbingHelper.get_position(nPMCurrent);
                    // Media time to milliseconds: 123,450,000 becomes 12,345.
                    nCurrentPosition = nPMCurrent != 0 ? nPMCurrent/10000 : 0;

                    oArgs.CurrentState = _CurrentState;
                    oArgs.CurrentPosition = nCurrentPosition;

                    OnPositionChanged(this, oArgs);


                    // A new argument object per pass, so an object already handed to subscribers
                    // is not changed afterwards; the last one also serves the end-of-stream event.
                    oArgs = new AudioEventArgs();
                    oArgs.CurrentState = _CurrentState;
                   // Keeps looping when segments are supported, when the position is still before
                   // the stop, or when the stop equals the duration. Example without segment
                   // seeking: a stop of 50,000,000 below a longer duration and a position of
                   // 50,100,000 fall through to the stop handling.
                   if (_bCanSeekSegments || (nPMCurrent < _lStopPosition  || _lStopPosition == nDuration))
                   {   

                    continue;
                   }
                   else
                   {

                       // Shares _objLock with IsEndOfTheStream, so only one of them at a time
                       // stops or pauses the graph.
                       lock (_objLock)
                       {
                           PlayerState oPlayerState = GetCurrentState();
                           if (oPlayerState == PlayerState.None)
                           {
                               throw new Exception("Player state is none");
                           }


                           // At or past the duration, the graph and sink stop and the event is
                           // marked as stream end; otherwise the stop position lies inside the
                           // file and the graph pauses there.
                           if (nPMCurrent >= nDuration)
                           {
                               oArgs.IsStreamEnd = true;
                               if (oPlayerState != PlayerState.Stopped)
                               {
                                   _oIMediaControl.Stop();
                                   _oITSSink.StopRemotePlayback();
                                   

                                   _CurrentState = PlayerState.Stopped;
                               }

                           }
                           else if (oPlayerState != PlayerState.Paused)
                           {
                               _oIMediaControl.Pause();
                               _oITSSink.StopRemotePlayback();
                               
                               _CurrentState = PlayerState.Paused;
                           }
                           // Moves the stop of the graph back to the duration and clears
                           // _lStopPosition, so the next play runs to the end.
                           if (!SetStopPositionToDurationImp())
                           {
                               throw new Exception("cannot set stop position to duration");
                           }
                       }
                   }
                   // Reached only after the stop-position branch: subscribers hear that updating
                   // stopped and that the stream ended, then the task exits.
                   OnUpdatePositionStop(_CurrentState);
                   OnEndOfTheStream(this, oArgs);
                   break;
                }
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "UpdatePositionChangeImp", string.Empty, exp);
            }
       
        }

        /// <summary>
        /// Cancels the thread created for updating the current position
        /// </summary>
        private void StopUpdatingPositionChange()
        {
            try
            {
                // Throws and logs when no loop was ever started or CleanImp has cleared the
                // fields.
                if (_oCancelTokenSourceUpdatePos == null || _oTskUpdateCurrentPosition == null)
                {
                    throw new Exception("_oCancelTokenUpdatePos is null");
                }
                _oCancelTokenSourceUpdatePos.Cancel();
                // Blocks until the loop sees cancellation at the top of its next pass.
                _oTskUpdateCurrentPosition.Wait();
                // Raised with the state the caller has already recorded.
                OnUpdatePositionStop(_CurrentState);

            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "StopUpdatingPositionChange", string.Empty, exp);
            }
        }

        /// <summary>
        /// Setting the stop position to the duration is done only because of some special situation
        /// </summary>
        private bool SetStopPositionToDuration()
        {
            bool bReturn = false;
            try
            {
                // Runs the Imp on a thread-pool task and blocks until it finishes.
                if (!Task<bool>.Factory.StartNew(() => SetStopPositionToDurationImp()).Result)
                {
                    throw new Exception("Exception occurred while setting stop position to duration");
                }
                bReturn = true;
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "SetStopPositionToDuration", string.Empty, exp);
            }
            return bReturn;
        }

        /// <summary>
        /// Implementation
        /// </summary>
        private bool SetStopPositionToDurationImp()
        {
            bool bReturn = false;
            try
            {

                lock(new object())
                {
                if (_oIMediaSeeking == null)
                {
                    throw new Exception("_oIMediaSeeking is null");
                }

                if (_oIMediaSeeking == null)
                {
                    throw new Exception("_oIMediaSeeking is null");
                }

                long nEndPos;
                _oIMediaSeeking.GetDuration(out nEndPos);

                long nCurPos = 0;
                _oIMediaSeeking.GetCurrentPosition(out nCurPos);
                // When the position is not at the end, the current position is left unchanged and
                // the stop is set to the duration as an absolute time.
                if (nCurPos != nEndPos)
                {
                    _oIMediaSeeking.SetPositions(ref nCurPos,
                                                _nAM_SEEKING_NoPositioning,
                                                ref nEndPos, _nAM_SEEKING_AbsolutePositioning);
                }
                _oITSSink.FlushBuffers();
                // long.MaxValue tells the position loop that no stop position is pending.
                _lStopPosition = long.MaxValue;
                bReturn = true;
                }
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "SetStopPositionToDurationImp", string.Empty, exp);
            }
            return bReturn;
        }

        /// <summary>
        /// This method is to get the current media time
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private bool GetCurrentMediaPositions(out long CurrentMediaPosition)
        {
            // Returns true with the position in milliseconds, or false with 0 when the seeking
            // interface is missing or a call throws.
            bool bReturn = false;
            CurrentMediaPosition = 0;
            long nCur = 0;
            long nEndPos = 0;
            try
            {
                if (_oIMediaSeeking == null)
                {
                    throw new Exception("_oIMediaSeeking variable is null");
                }

                _oIMediaSeeking.GetDuration(out nEndPos);


                nCur = _oTSScrubbingHelper.get_position(nCur);
                // Clamped to the duration. Example: a helper position of 612,000,000 with a
                // duration of 600,000,000 returns 60,000 ms.
                if (nCur > nEndPos)
                {
                    nCur = nEndPos;
                }

                CurrentMediaPosition = MediaTimeToMillSec(nCur);
                
                bReturn = true;
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "GetCurrentMediaPositions", string.Empty, exp);
            }
            return bReturn;
        }



        /// <summary>
        /// For converting Media time to milli sec
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private long MediaTimeToMillSec(long lPosition)
        {
            // Integer division truncates: 12,345 media units become 1 ms.
            lPosition = lPosition != 0 ? lPosition / 10000 : 0;
            return lPosition;
        }

        /// <summary>
        /// For converting milli sec to media time
        /// </summary>
        private long MillSecToMediaTime(long lPosition)
        {
            // Example: 250 ms becomes 2,500,000 media units.
            lPosition = lPosition != 0 ? lPosition * 10000 : 0;
            return lPosition;
        }

        /// <summary>
        /// Starts seeking in forward, rewind, review, cue
        /// </summary>
        public override void StartSeek(SeekState oSeekState, bool bReviewFromMenu = false)
        {
            
            try
            {
                // Order matters: the old seek is stopped before the new state is stored, so
                // StopSeek acts on the previous seek's task and token.
                _bReviewFromMenu = bReviewFromMenu;
                IsAudioStartPosition = false;
                if (IsSeeking())
                {
                    StopSeek();
                }
                _oCurrentSeekState = oSeekState;
                _oPrevSeekState = oSeekState;
                // Casting the seek state to PlayerState relies on the two enums sharing values for
                // the seek modes.
                _CurrentState = (PlayerState)oSeekState;
                _oCancellationTokenSourceSeek = new CancellationTokenSource();
                // The token is passed as the task's state object, which is how Seek receives it.
                _oSeekTask = Task.Factory.StartNew(Seek, _oCancellationTokenSourceSeek.Token);

                
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "StartSeek", string.Empty, exp);
            }
        }


        void _oTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Runs on a timer thread once per second; Seek resets the count when it starts.
            _nElapsedSecond++;
        }

        /// <summary>
        /// Gets the current speed in rewinding or cue or review or forwarding
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private double GetCurrentSpeed()
        {
            double dCurrentSpeed = 0;
            try
            {
                if (_oWindingSpeed == null)
                {
                    throw new Exception("_oWindingSpeed is null");
                }

                // Example with level seconds 2, 5 and 8: seconds 0 to 2 use rate 1, seconds 3 to 5
                // rate 2, seconds 6 to 8 rate 3, and second 9 onward rate 4.
                if (_nElapsedSecond <= _oWindingSpeed._nLevel1Second)
                {
                    dCurrentSpeed = _oWindingSpeed._dLevel1Rate;
                }
                else if (_nElapsedSecond >= (_oWindingSpeed._nLevel1Second + 1) && _nElapsedSecond <= _oWindingSpeed._nLevel2Second)
                {
                    dCurrentSpeed = _oWindingSpeed._dLevel2Rate;
                }
                else if (_nElapsedSecond >= (_oWindingSpeed._nLevel2Second + 1) && _nElapsedSecond <= _oWindingSpeed._nLevel3Second)
                {
                    dCurrentSpeed = _oWindingSpeed._dLevel3Rate;
                }
                else if (_nElapsedSecond >= (_oWindingSpeed._nLevel3Second + 1))
                {
                    dCurrentSpeed = _oWindingSpeed._dLevel4Rate;
                }

            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "GetCurrentSpeed", string.Empty, exp);
            }
            // Returns 0 when no configuration was loaded.
            return dCurrentSpeed;
        }

        /// <summary>
        /// Whether Seek
        /// </summary>
        public override bool IsSeeking()
        {
            
            // A missing task and a completed, cancelled or faulted seek task count as not seeking.
            bool bReturn = false;
            // A seek task that has been queued but not started yet (WaitingToRun) also counts as seeking.
            if (_oSeekTask != null && (_oSeekTask.Status == TaskStatus.Running || _oSeekTask.Status == TaskStatus.WaitingToRun))
            {
                bReturn = true;
            }
            else
            {
                bReturn = false;
            }
            return bReturn;
        }

        public override bool IsEndOfTheStream()
        {
            int evCode = 0;
            int param1 = 0;
            int param2 = 0;
            bool bReturn = false;
            long lCurrentPos=0;
            long lDuration=0;
            try
            {
                // Reads one event with a zero timeout and frees its parameters at once, keeping
                // only the event code.
                if (_oIMediaEventEx != null)
                {
                    _oIMediaEventEx.GetEvent(out evCode, out param1, out param2, 0);

                    _oIMediaEventEx.FreeEventParams(evCode, param1, param2);


                    // On completion while the graph runs, the helper position is compared with the
                    // duration: at or past it, the graph is stopped and IsStreamEnd is set;
                    // otherwise the graph is paused. OnEndOfTheStream is raised either way.
                    if (evCode == EC_COMPLETE)
                    {
                        lock (_objLock)
                        {
                            if (GetCurrentState() == PlayerState.Running)
                            {
                                if (_oIMediaSeeking == null)
                                {
                                    throw new Exception("_oIMediaSeeking is null");
                                }
                                if (!GetCurrentPosition(out lCurrentPos))
                                {
                                    throw new Exception("Failed to get current position");
                                }

                                if (!GetDuration(out lDuration))
                                {
                                    throw new Exception("Failed to get current duration");
                                }


                                AudioEventArgs oArgs = new AudioEventArgs();
                                oArgs.CurrentState = _CurrentState;

                                if (lCurrentPos >= lDuration)
                                {
                                    oArgs.IsStreamEnd = true;
                                    Stop();

                                }
                                else
                                {
                                    Pause();
                                }
                                OnEndOfTheStream(this, oArgs);
                            }
                        }
                    }





                    // True means an event was read and handled without error, whatever its code;
                    // false means the event interface is missing or a call threw.
                    bReturn = true;
                }
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "IsEndOfTheStream", string.Empty, exp);
            }
            return bReturn;

        }

        public override void SetKeys(System.Windows.Forms.Keys keys)
        {
            try
            {
                // Only stores the keys.
                rewindKeys = keys;
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "SetKeys", string.Empty, exp);
            }
        }

        #region Property
        /// <summary>
        /// This property is to find if the current position of the audio is Start position of audio.
        /// </summary>
        public override bool IsAudioStartPosition
        {
            // Set by Seek when review parks at the start, and cleared by StartSeek.
            get
            {
                return _blnIsAudioPositionStart;
            }
            set
            {
                _blnIsAudioPositionStart = value;
            }
        }
        #endregion

        #region Not To Be Implemented

        /// <summary>
        /// This method plays the audio from starting position stopping at stoping position.
        /// </summary>
        public override bool Play(long lStartPosition, long lStopPosition)
        {
            bool bReturn = false;
            try
            {
                // Positions are in media time; the stop is enforced by the graph when it supports
                // segment seeking, otherwise by the position loop through _lStopPosition. Example:
                // 100,000,000 to 150,000,000 plays from 10 s to 15 s.
                if (!Task<bool>.Factory.StartNew(() => PlayImp(lStartPosition, lStopPosition)).Result)
                {
                    throw new Exception("Exception occurred while playing");
                }
                UpdatePositionChange();
                _CurrentState = PlayerState.Running;
                bReturn = true;
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "Play", string.Empty, exp);
            }
            return bReturn;

        }

        private bool PlayImp(long lStartPosition, long lStopPosition)
        {
            bool bReturn = false;
            try
            {
                // The helper receives the start position here and again inside SetPositionsImp.
                _oTSScrubbingHelper.set_position(lStartPosition);
                // Both positions are set as absolute times before the state checks, so a running
                // graph is repositioned even though the call then returns false.
                SetPositionsImp(lStartPosition, _nAM_SEEKING_AbsolutePositioning, lStopPosition, _nAM_SEEKING_AbsolutePositioning);
                PlayerState oPlayerState = GetCurrentState();
                if (oPlayerState == PlayerState.None)
                {
                    throw new Exception("PlayerState is none");
                }
                if (oPlayerState != PlayerState.Running)
                {
                    if (_oIMediaControl == null)
                    {
                        throw new Exception("_oIMediaControl variable is null");
                    }
                    if (_oITSSink == null)
                    {
                        throw new Exception("_oITSSink is null");
                    }
                    if (IsSeeking())
                    {
                        StopSeek();
                    }

                    _oITSSink.StartRemotePlayback();
                    _oIMediaControl.Run();
                    bReturn = true;
                }
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "Play", string.Empty, exp);
            }
            return bReturn;
        }

        /// <summary>
        /// This method returns zero for current position and stop position.
        /// </summary>
        public override bool GetPositions(out long lCurrentPosition, out long lStopPosition)
        {
            
                // Both outputs are 0 and the result is true whatever the state of the graph.
                lCurrentPosition = 0;
                lStopPosition = 0;
            return true;

        }
        #endregion
    }  
}
