/*
 * Plays one audio file at a time. RenderFile or InitilizeObjects must run first, and most other
 * calls return false or PlayerState.None until then. Play starts a task that raises
 * OnPositionChanged every 100 ms and calls EndPlay at the stop position or the end; the graph's
 * completion event reaches EndPlay through IsEndOfTheStream, and whichever arrives second finds
 * the graph no longer running. StartSeek runs Seek on a second task, and Play, Pause, Home, End
 * and Clean end that seek first. Callers and both tasks share _CurrentState, _lStopPosition and
 * the graph interfaces; _objLock guards only the stop position and EndPlay.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using DShowNet;
using QuartzTypeLib;
using DSS.GUIControlLib;

namespace BririRa
{
    /// <summary>
    /// Plays a file on this machine through a DirectShow graph: the source, the tone filter and the
    /// speed filter, rendered to the speaker chosen (else the default DirectSound device). Volume
    /// goes through the graph's basic audio, speed and pitch through the speed and tone filters.
    /// Positions are media times (100 ns). A task reports the position while the graph plays and
    /// ends the play at the stop position; winding (rewind, fast forward) and seeking with sound
    /// (review, cue) move the position from another task at the winding speeds of the settings.
    /// </summary>
    class TCAudioControlImpl : TCAudioControl
    {
        /// <summary>
        /// Flags for IMediaSeeking.SetPositions: 0 leaves that position unchanged, 1 sets it to the
        /// value given.
        /// </summary>
        private const uint AM_SEEKING_NoPositioning = 0;
        private const uint AM_SEEKING_AbsolutePositioning = 1;
        /// <summary>
        /// DirectShow's event code for the graph having played all its data.
        /// </summary>
        private const int EC_COMPLETE = 0x01;
        /// <summary>
        /// WM_APP (0x8000) plus one: the message the graph posts to the notification window when an
        /// event is queued.
        /// </summary>
        private const int WM_GRAPHNOTIFY = 0x8000 + 1;
        /// <summary>
        /// IBasicAudio volume in hundredths of a decibel, so -10000 is -100 dB, the silent end of
        /// the range.
        /// </summary>
        private const int _nMinVolume = -10000;
        /// <summary>
        /// Bounds of the speed taken by SetSpeed, as a multiple of normal speed.
        /// </summary>
        private const double _dMinRate = 0.5;
        private const double _dMaxRate = 2.0;
        /// <summary>
        /// Bounds checked by SetTone before either tone value is written.
        /// </summary>
        private const long _lMinToneLevel = -16384;
        private const long _lMaxToneLevel = 16384;
        private const long _lMinToneRange = -1;
        private const long _lMaxToneRange = 16384;
        /// <summary>
        /// Media time runs in 100 ns units, so 10,000 per millisecond. For example, 5 s =
        /// 50,000,000 units, reported as 5,000 ms.
        /// </summary>
        private const long TicksPerMillisecond = 10000;

        private static readonly Guid CLSID_FilterGraph = new Guid("E436EBB3-524F-11CE-9F53-0020AF0BA770");
        private static readonly Guid CLSID_SpeedFilter = new Guid("86464663-739A-48CE-94E7-BE316BB1935B");
        private static readonly Guid CLSID_ToneFilter = new Guid("C350468B-C68A-4019-923D-E0C23D63C485");
        private static readonly Guid CLSID_WavParser = new Guid("D51BD5A1-7548-11CF-A520-0080C77EF58A");
        private static readonly Guid CLSID_DSoundRender = new Guid("79376820-07D0-11CF-A24D-0020AFD79767");

        /// <summary>
        /// Makes EndPlay's state check and its reset of the stop position atomic with SetPositions
        /// changing _lStopPosition.
        /// </summary>
        private readonly object _objLock = new object();
        private IGraphBuilder _oIGraphBuilder;
        private IMediaControl _oIMediaControl;
        private IMediaSeeking _oIMediaSeeking;
        private IMediaEventEx _oIMediaEventEx;
        private IBasicAudio _oIBasicAudio;
        private ISpeedControllerProp _oISpeedControllerProp;
        private IToneControllerProp _oIToneControllerProp;
        private MessageHandler _oMessageHandler;
        /// <summary>
        /// Keeps the values it has when no playback settings are found, including those from an
        /// earlier InitilizeObjects.
        /// </summary>
        private WindingSpeed _oWindingSpeed = new WindingSpeed();
        /// <summary>
        /// Stays at 1 (sound during review and cue) unless the playback settings supply 0.
        /// </summary>
        private uint _nSupprtPlayBckDrngCueRev = 1;

        /// <summary>
        /// A cache that sometimes holds states the graph can't report (Home, End, a seek state).
        /// GetCurrentState always asks the graph instead.
        /// </summary>
        private PlayerState _CurrentState = PlayerState.None;
        private SeekState _oCurrentSeekState = SeekState.None;
        /// <summary>
        /// long.MaxValue means no stop position. Any SetPositions call with stop flag 0 puts it
        /// back to that.
        /// </summary>
        private long _lStopPosition = long.MaxValue;
        /// <summary>
        /// Set by Seek when a review reaches the start and pauses the graph, so that StopSeek
        /// restarts the play.
        /// </summary>
        private bool _bPausedWhileSeek;
        private bool _blnIsAudioPositionStart;
        private System.Windows.Forms.Keys _oSeekKeys;

        /// <summary>
        /// The seek task and the position task each pair with a token source that ends their 100 ms
        /// loops.
        /// </summary>
        private Task _oSeekTask;
        private CancellationTokenSource _oCancellationTokenSourceSeek;
        private Task _oTskUpdateCurrentPosition;
        private CancellationTokenSource _oCancelTokenSourceUpdatePos;

        public override event EndOfTheStream OnEndOfTheStream;
        public override event PositionChanged OnPositionChanged;
        public override event Playing OnPlaying;
        public override event UpdatePositionStop OnUpdatePositionStop;
        public override event SeekStop OnSeekStop;
        public override event ReachedAudioStart OnReachedAudioStart;

        public TCAudioControlImpl()
        {
            // Each event gets an empty handler so it can be raised without a null check.
            OnEndOfTheStream += delegate { };
            OnPositionChanged += delegate { };
            OnPlaying += delegate { };
            OnUpdatePositionStop += delegate { };
            OnSeekStop += delegate { };
            OnReachedAudioStart += delegate { };
        }

        /// <summary>
        /// Cleared when a seek starts; set when a rewind or review reaches position 0.
        /// </summary>
        public override bool IsAudioStartPosition
        {
            get { return _blnIsAudioPositionStart; }
            set { _blnIsAudioPositionStart = value; }
        }

        /// <summary>
        /// Builds the graph for the file (source, tone, speed, the speaker's renderer), its controls,
        /// its notification window and the winding speeds of the playback settings.
        /// </summary>
        public override bool InitilizeObjects(string sFileName, string sOutputDeviceNme)
        {
            try
            {
                // An empty name fails before Clean, so a graph already built stays in use.
                if (string.IsNullOrEmpty(sFileName))
                {
                    throw new Exception("sFileName is invalid");
                }
                // Stops any seek, the position task and the previous graph before the fields are
                // replaced.
                Clean();
                _oIGraphBuilder = (IGraphBuilder)DirectShow.DirectShowClasses.CreateInstance(CLSID_FilterGraph);
                IBaseFilter oSource;
                // The graph picks a source filter suited to the file.
                _oIGraphBuilder.AddSourceFilter(sFileName, "FileSourceFilter", out oSource);
                IBaseFilter oTone = (IBaseFilter)DirectShow.DirectShowClasses.CreateInstance(CLSID_ToneFilter);
                IBaseFilter oSpeed = (IBaseFilter)DirectShow.DirectShowClasses.CreateInstance(CLSID_SpeedFilter);
                // These casts query the COM filters for their control interfaces; a filter without
                // one throws, and the method returns false.
                _oIToneControllerProp = (IToneControllerProp)oTone;
                _oISpeedControllerProp = (ISpeedControllerProp)oSpeed;
                _oIGraphBuilder.AddFilter(oTone, "");
                _oIGraphBuilder.AddFilter(oSpeed, "");
                IBaseFilter oRenderer = GetAudioOutputFilter(sOutputDeviceNme);
                _oIGraphBuilder.AddFilter(oRenderer, "");

                // A source that can't feed the tone filter gets the WAV parser between them.
                if (!ConnectFilters(oSource, oTone))
                {
                    IBaseFilter oParser = (IBaseFilter)DirectShow.DirectShowClasses.CreateInstance(CLSID_WavParser);
                    _oIGraphBuilder.AddFilter(oParser, "WaveParserFilter");
                    // Short-circuits, so the parser is connected to the tone filter only after the
                    // source reached the parser.
                    if (!ConnectFilters(oSource, oParser) || !ConnectFilters(oParser, oTone))
                    {
                        throw new Exception("The source can't be connected");
                    }
                }
                // Completes the chain source, tone, speed, renderer. The tone and speed filters
                // therefore process all audio before it reaches the speaker.
                if (!ConnectFilters(oTone, oSpeed) || !ConnectFilters(oSpeed, oRenderer))
                {
                    throw new Exception("The filters can't be connected");
                }

                // Each cast queries the same filter graph manager for another of its interfaces.
                _oIMediaControl = (IMediaControl)_oIGraphBuilder;
                _oIMediaSeeking = (IMediaSeeking)_oIGraphBuilder;
                _oIMediaEventEx = (IMediaEventEx)_oIGraphBuilder;
                _oIBasicAudio = (IBasicAudio)_oIGraphBuilder;
                _oMessageHandler = new MessageHandler(this);
                // From here the graph posts WM_GRAPHNOTIFY to this window's handle whenever it
                // queues an event.
                _oIMediaEventEx.SetNotifyWindow((int)_oMessageHandler.Handle, WM_GRAPHNOTIFY, 0);
                // Set directly rather than read from the graph, which is still stopped after being
                // built.
                _CurrentState = PlayerState.Stopped;
                _lStopPosition = long.MaxValue;

                // The settings are optional. Without an option manager or without playback
                // settings, the winding speeds and the mute flag keep their current values.
                OptionManagement.IOptionManager oOptionManager = UtilDataManager.GetInstance().AppropriateOptionManager;
                OptionManagement.CfgUsPlaybackControl oCfgUsPlaybackControl = null;
                if (oOptionManager != null)
                {
                    oOptionManager.GetCfgUsPlaybackControl(out oCfgUsPlaybackControl);
                }
                if (oCfgUsPlaybackControl != null)
                {
                    _oWindingSpeed._dLevel1Rate = oCfgUsPlaybackControl.dWindingSpeedLevel1Rate;
                    _oWindingSpeed._dLevel2Rate = oCfgUsPlaybackControl.dWindingSpeedLevel2Rate;
                    _oWindingSpeed._dLevel3Rate = oCfgUsPlaybackControl.dWindingSpeedLevel3Rate;
                    _oWindingSpeed._dLevel4Rate = oCfgUsPlaybackControl.dWindingSpeedLevel4Rate;
                    _oWindingSpeed._nLevel1Second = oCfgUsPlaybackControl.uiWindingSpeedLevel1second;
                    _oWindingSpeed._nLevel2Second = oCfgUsPlaybackControl.uiWindingSpeedLevel2second;
                    _oWindingSpeed._nLevel3Second = oCfgUsPlaybackControl.uiWindingSpeedLevel3second;
                    _oWindingSpeed._nLevel4Second = oCfgUsPlaybackControl.uiWindingSpeedLevel4second;
                    // Zero mutes the audio while cueing and reviewing.
                    _nSupprtPlayBckDrngCueRev = oCfgUsPlaybackControl.uiWindingSpeedCUEREVIEW;
                }
                return true;
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "InitilizeObjects", string.Empty, exp);
            }
            return false;
        }

        /// <summary>
        /// The renderer of the speaker of that name (its wave out or DirectSound device), else the
        /// default DirectSound device.
        /// </summary>
        private IBaseFilter GetAudioOutputFilter(string sName)
        {
            // A null or empty name skips the search and gets the default renderer.
            if (!string.IsNullOrEmpty(sName))
            {
                foreach (AudioOutputDevice oDevice in new AudioOutputDeviceEnumerator().Enumerate())
                {
                    // Matches the exact name or the name with the "DirectSound: " prefix. For
                    // "Speakers", both "Speakers" and "DirectSound: Speakers" match, and the first
                    // in enumeration order wins.
                    if (oDevice.Name == sName || oDevice.Name == "DirectSound: " + sName)
                    {
                        VRLog.Output(VRLog.LogType.Info, "TCAudioControlImpl", "GetAudioOutputFilter", "Selected Filter = " + oDevice.Name);
                        return oDevice.DeviceFilter;
                    }
                }
            }
            // Also reached when no device matches the name given.
            return (IBaseFilter)DirectShow.DirectShowClasses.CreateInstance(CLSID_DSoundRender);
        }

        /// <summary>
        /// Connects the first output pin of one filter to the first input pin of the other.
        /// </summary>
        private bool ConnectFilters(IBaseFilter fltSource, IBaseFilter fltDest)
        {
            try
            {
                // IGraphBuilder.Connect may insert intermediate filters when the two pins can't
                // connect directly.
                _oIGraphBuilder.Connect(GetPin(fltSource, _PinDirection.PINDIR_OUTPUT), GetPin(fltDest, _PinDirection.PINDIR_INPUT));
                return true;
            }
            catch (Exception exp)
            {
                // Logged as info, not error: a false result is how InitilizeObjects learns to try
                // the WAV parser.
                VRLog.Output(VRLog.LogType.Info, "TCAudioControlImpl", "ConnectFilters", string.Empty, exp);
            }
            return false;
        }

        /// <summary>
        /// Returns the first pin of that direction, connected or not, and throws once the
        /// enumerator is exhausted.
        /// </summary>
        private IPin GetPin(IBaseFilter filter, _PinDirection direction)
        {
            IEnumPins enumPins;
            filter.EnumPins(out enumPins);
            IPin pin;
            uint nFetched;
            while (true)
            {
                enumPins.Next(1, out pin, out nFetched);
                // Next fetches nothing once every pin has been visited.
                if (nFetched == 0)
                {
                    throw new Exception("The filter has no pin of that direction");
                }
                _PinDirection pinDirection;
                pin.QueryDirection(out pinDirection);
                if (pinDirection == direction)
                {
                    return pin;
                }
            }
        }

        public override bool RenderFile(string sFilePath)
        {
            return RenderFile(sFilePath, null);
        }

        /// <summary>
        /// Builds a new graph each time, dropping the one before.
        /// </summary>
        public override bool RenderFile(string sFilePath, string sOutputDeviceNme)
        {
            return InitilizeObjects(sFilePath, sOutputDeviceNme);
        }

        /// <summary>
        /// Stops the graph and lets it go.
        /// </summary>
        public override void Clean()
        {
            try
            {
                // The seek ends first because its task uses the graph interfaces released below.
                if (IsSeeking())
                {
                    StopSeek();
                }
                if (_oIMediaControl != null)
                {
                    _oIMediaControl.Stop();
                }
                // Waits for the position task unless called from it, then raises
                // OnUpdatePositionStop.
                StopUpdatingPositionChange();
                if (_oMessageHandler != null)
                {
                    _oMessageHandler.Dispose();
                }
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "Clean", string.Empty, exp);
            }
            // Reached even when a step above threw, so after Clean every graph field is null and
            // GetCurrentState returns None.
            _oMessageHandler = null;
            _oIMediaControl = null;
            _oIMediaSeeking = null;
            _oIMediaEventEx = null;
            _oIBasicAudio = null;
            _oISpeedControllerProp = null;
            _oIToneControllerProp = null;
            _oIGraphBuilder = null;
            _CurrentState = PlayerState.None;
        }

        public override bool Play()
        {
            try
            {
                if (_oIMediaControl == null)
                {
                    throw new Exception("_oIMediaControl variable is null");
                }
                // StopSeek may itself call Play when a review was paused at the start; it clears
                // the task first, so that inner Play finds no seek.
                if (IsSeeking())
                {
                    StopSeek();
                }
                // Run is skipped while already running; the position task below then keeps the one
                // already started.
                if (GetCurrentState() != PlayerState.Running)
                {
                    _oIMediaControl.Run();
                }
                _CurrentState = PlayerState.Running;
                UpdatePositionChange();
                return true;
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "Play", string.Empty, exp);
            }
            return false;
        }

        /// <summary>
        /// Plays from the start position and stops at the stop position.
        /// </summary>
        public override bool Play(long lStartPosition, long lStopPosition)
        {
            // Both positions are absolute, and Play runs only when they were set. The stop
            // position reaches _lStopPosition, where the position task watches for it.
            return SetPositions(lStartPosition, AM_SEEKING_AbsolutePositioning, lStopPosition, AM_SEEKING_AbsolutePositioning) && Play();
        }

        public override bool Pause()
        {
            try
            {
                if (_oIMediaControl == null)
                {
                    throw new Exception("_oIMediaControl variable is null");
                }
                if (IsSeeking())
                {
                    StopSeek();
                }
                _oIMediaControl.Pause();
                // The state is set before the position task stops, so OnUpdatePositionStop carries
                // Paused.
                _CurrentState = PlayerState.Paused;
                StopUpdatingPositionChange();
                return true;
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "Pause", string.Empty, exp);
            }
            return false;
        }

        public override bool Stop()
        {
            try
            {
                PlayerState oPlayerState = GetCurrentState();
                // Already stopped, or no graph: returns false, and the position task is left as it
                // is. Unlike StopWithSeek, a seek under way is not ended.
                if (oPlayerState == PlayerState.Stopped || oPlayerState == PlayerState.None)
                {
                    return false;
                }
                _oIMediaControl.Stop();
                _CurrentState = PlayerState.Stopped;
                StopUpdatingPositionChange();
                return true;
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "Stop", string.Empty, exp);
            }
            return false;
        }

        /// <summary>
        /// Ends a seek under way, then stops.
        /// </summary>
        public override bool StopWithSeek()
        {
            try
            {
                if (IsSeeking())
                {
                    StopSeek();
                }
                PlayerState oPlayerState = GetCurrentState();
                // Returns true even when nothing was playing, after ending any seek and the
                // position task.
                if (oPlayerState != PlayerState.Stopped && oPlayerState != PlayerState.None)
                {
                    _oIMediaControl.Stop();
                    _CurrentState = PlayerState.Stopped;
                }
                StopUpdatingPositionChange();
                return true;
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "StopWithSeek", string.Empty, exp);
            }
            return false;
        }

        /// <summary>
        /// The graph's state (stopped, paused, running), None without a graph.
        /// </summary>
        public override PlayerState GetCurrentState()
        {
            try
            {
                if (_oIMediaControl == null)
                {
                    return PlayerState.None;
                }
                int nState;
                // Waits up to 100 ms for a state change to finish. The int is cast on the
                // assumption that PlayerState's values for stopped, paused and running match
                // DirectShow's 0, 1 and 2.
                _oIMediaControl.GetState(100, out nState);
                return (PlayerState)nState;
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "GetCurrentState", string.Empty, exp);
            }
            return PlayerState.None;
        }

        public override SeekState GetCurrentSeekState()
        {
            return _oCurrentSeekState;
        }

        public override bool Home()
        {
            try
            {
                if (IsSeeking())
                {
                    StopSeek();
                }
                // Stop flag 0 leaves the graph's stop untouched, but SetPositions also resets
                // _lStopPosition, so a play to a stop position then runs to the end.
                if (!SetPositions(0, AM_SEEKING_AbsolutePositioning, 0, AM_SEEKING_NoPositioning))
                {
                    return false;
                }
                // While running, the position task reports the new position. Otherwise the event
                // below does it once, with 0 ms.
                bool bRunning = GetCurrentState() == PlayerState.Running;
                // Home is a cached state only; the graph keeps its own state.
                _CurrentState = PlayerState.Home;
                if (!bRunning)
                {
                    OnPositionChanged(this, new AudioEventArgs { CurrentState = _CurrentState, CurrentPosition = 0 });
                }
                return true;
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "Home", string.Empty, exp);
            }
            return false;
        }

        public override bool End()
        {
            try
            {
                if (IsSeeking())
                {
                    StopSeek();
                }
                // Its false result for an already stopped graph is ignored.
                Stop();
                long lDuration;
                if (!GetDuration(out lDuration)
                    || !SetPositions(lDuration, AM_SEEKING_AbsolutePositioning, lDuration, AM_SEEKING_NoPositioning))
                {
                    return false;
                }
                // Raised while _CurrentState still holds the state Stop left. For a 60 s file,
                // media time 600,000,000 is reported as 60,000 ms.
                OnPositionChanged(this, new AudioEventArgs { CurrentState = _CurrentState, CurrentPosition = lDuration / TicksPerMillisecond });
                _CurrentState = PlayerState.End;
                return true;
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "End", string.Empty, exp);
            }
            return false;
        }

        /// <summary>
        /// Sets the current and stop positions (media time; flag 0 leaves one as it is, 1 sets it).
        /// The task that reports the position stops the play at the stop position.
        /// </summary>
        public override bool SetPositions(long lCurrentPosition, uint nCurrentFlag, long lStopPosition, uint nStopFlag)
        {
            try
            {
                if (_oIMediaSeeking == null)
                {
                    throw new Exception("_oIMediaSeeking variable is null");
                }
                lock (_objLock)
                {
                    // Only an explicit stop position is kept for the position task; any other call
                    // clears it.
                    _lStopPosition = (nStopFlag != AM_SEEKING_NoPositioning) ? lStopPosition : long.MaxValue;
                    // The positions pass by reference, so the graph may adjust the local copies
                    // without touching the caller's values.
                    _oIMediaSeeking.SetPositions(ref lCurrentPosition, nCurrentFlag, ref lStopPosition, nStopFlag);
                }
                return true;
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "SetPositions", string.Empty, exp);
            }
            return false;
        }

        public override bool GetPositions(out long lCurrentPosition, out long lStopPosition)
        {
            // On failure both out values stay 0 and the result is false, as with the other getters
            // below.
            lCurrentPosition = 0;
            lStopPosition = 0;
            try
            {
                if (_oIMediaSeeking == null)
                {
                    throw new Exception("_oIMediaSeeking variable is null");
                }
                _oIMediaSeeking.GetPositions(out lCurrentPosition, out lStopPosition);
                return true;
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "GetPositions", string.Empty, exp);
            }
            return false;
        }

        public override bool GetCurrentPosition(out long lCurrentPosition)
        {
            lCurrentPosition = 0;
            try
            {
                if (_oIMediaSeeking == null)
                {
                    throw new Exception("_oIMediaSeeking variable is null");
                }
                _oIMediaSeeking.GetCurrentPosition(out lCurrentPosition);
                return true;
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "GetCurrentPosition", string.Empty, exp);
            }
            return false;
        }

        public override bool GetDuration(out long lDuration)
        {
            lDuration = 0;
            try
            {
                if (_oIMediaSeeking == null)
                {
                    throw new Exception("_oIMediaSeeking variable is null");
                }
                _oIMediaSeeking.GetDuration(out lDuration);
                return true;
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "GetDuration", string.Empty, exp);
            }
            return false;
        }

        /// <summary>
        /// The volume in hundredths of a decibel, -10000 (silent) to 0 (full).
        /// </summary>
        public override bool SetVolume(int nValue)
        {
            try
            {
                if (_oIBasicAudio == null)
                {
                    throw new Exception("_oIBasicAudio variable is null");
                }
                // Anything outside -10000 to 0 fails without changing the volume. For example,
                // -2000 means 20 dB below full.
                if (nValue < _nMinVolume || nValue > 0)
                {
                    throw new Exception("nValue value is out of range");
                }
                _oIBasicAudio.Volume = nValue;
                return true;
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "SetVolume", string.Empty, exp);
            }
            return false;
        }

        public override bool GetVolume(out int nValue)
        {
            nValue = 0;
            try
            {
                if (_oIBasicAudio == null)
                {
                    throw new Exception("_oIBasicAudio variable is null");
                }
                nValue = _oIBasicAudio.Volume;
                return true;
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "GetVolume", string.Empty, exp);
            }
            return false;
        }

        /// <summary>
        /// The playback speed (0.5 to 2 times): the speed filter stretches the audio by 1 / speed.
        /// </summary>
        public override bool SetSpeed(double dValue)
        {
            return SetSpeedControllerPropImp(dValue);
        }

        public override bool SetSpeedControllerPropImp(object oValue)
        {
            try
            {
                // An unboxing cast: a boxed int or float throws here and the method returns false.
                double dValue = (double)oValue;
                if (_oISpeedControllerProp == null)
                {
                    throw new Exception("_oISpeedControllerProp variable is null");
                }
                if (dValue < _dMinRate || dValue > _dMaxRate)
                {
                    throw new Exception("dValue value is out of range");
                }
                // The filter takes a stretch factor, not a speed. Speed 2.0 gives rate 0.5; speed
                // 0.5 gives rate 2.0.
                _oISpeedControllerProp.put_Rate(1 / dValue);
                return true;
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "SetSpeedControllerPropImp", string.Empty, exp);
            }
            return false;
        }

        public override bool GetSpeed(out double dValue)
        {
            double dRate = GetSpeedControllerPropImp();
            // Turns the rate back into a speed: rate 0.5 gives speed 2. The -1 sentinel passes
            // through unchanged and makes the result false.
            dValue = dRate != -1 ? 1 / dRate : -1;
            return dValue != -1;
        }

        /// <summary>
        /// The speed filter's rate (1 / speed), -1 when there is none.
        /// </summary>
        public override double GetSpeedControllerPropImp()
        {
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

        public override bool SetTone(long lLevel, long lRange)
        {
            try
            {
                if (_oIToneControllerProp == null)
                {
                    throw new Exception("_oIToneControllerProp variable is null");
                }
                // Both values are checked before either is written, so one out-of-range value
                // changes neither the range nor the level.
                if (lLevel < _lMinToneLevel || lLevel > _lMaxToneLevel || lRange < _lMinToneRange || lRange > _lMaxToneRange)
                {
                    throw new Exception("tone value is out of range");
                }
                _oIToneControllerProp.put_Range(lRange);
                _oIToneControllerProp.put_Level(lLevel);
                return true;
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "SetTone", string.Empty, exp);
            }
            return false;
        }

        /// <summary>
        /// Starts winding (rewind, fast forward) or seeking with sound (review, cue) on a task.
        /// </summary>
        public override void StartSeek(SeekState oSeekState, bool bReviewFromMenu = false)
        {
            try
            {
                IsAudioStartPosition = false;
                // Ending the previous seek may restart a paused play before the new seek takes
                // over.
                if (IsSeeking())
                {
                    StopSeek();
                }
                // Set before the task starts, so GetCurrentSeekState and the cached state show the
                // seek at once.
                _oCurrentSeekState = oSeekState;
                // The cast keeps the seek state's number, so the cached state means something only
                // where PlayerState has the same numbers.
                _CurrentState = (PlayerState)oSeekState;
                _oCancellationTokenSourceSeek = new CancellationTokenSource();
                CancellationToken token = _oCancellationTokenSourceSeek.Token;
                // Seek runs on a pool thread. Its events are raised there, not on the caller's
                // thread.
                _oSeekTask = Task.Factory.StartNew(() => Seek(oSeekState, token), token);
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "StartSeek", string.Empty, exp);
            }
        }

        /// <summary>
        /// Ends the seek; a play the seek paused at the start of the file goes on.
        /// </summary>
        public override bool StopSeek()
        {
            try
            {
                // With no seek started, the method logs and returns false.
                if (_oSeekTask == null)
                {
                    throw new Exception("_oSeekTask is null");
                }
                _oCancellationTokenSourceSeek.Cancel();
                // Blocks until Seek's finally has restored the volume and raised OnSeekStop. Event
                // handlers run on the seek task itself while IsSeeking is still true, so a call
                // from them that reaches StopSeek would wait on its own task.
                _oSeekTask.Wait();
                _oSeekTask = null;
                // Only a review paused at position 0 sets this. The play is restarted here, after
                // the seek task has ended.
                if (_bPausedWhileSeek)
                {
                    Play();
                    OnPlaying();
                }
                _bPausedWhileSeek = false;
                return true;
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "StopSeek", string.Empty, exp);
            }
            return false;
        }

        public override bool IsSeeking()
        {
            // Reads the field once, so another thread clearing it between the two checks can't
            // cause a null reference.
            Task oSeekTask = _oSeekTask;
            return oSeekTask != null && !oSeekTask.IsCompleted;
        }

        /// <summary>
        /// Moves the position every 100 ms by the time passed times the winding speed of the
        /// seconds wound so far: backwards for rewind and review, forwards for fast forward and cue.
        /// Winding stops the play; review and cue play on (muted when the settings say so). At the
        /// start the rewind ends (review waits there, paused); at the end the wind ends.
        /// </summary>
        private void Seek(SeekState oSeekState, CancellationToken token)
        {
            // Review and cue keep the graph playing while the position moves; rewind and fast
            // forward stop it and move silently.
            bool bWithSound = oSeekState == SeekState.Review || oSeekState == SeekState.Cue;
            int nVolume = 0;
            bool bReachedEnd = false;
            try
            {
                if (!bWithSound)
                {
                    _oIMediaControl.Stop();
                }
                else if (_nSupprtPlayBckDrngCueRev == 0)
                {
                    // Saves the volume and silences the graph; the finally block puts it back.
                    GetVolume(out nVolume);
                    SetVolume(_nMinVolume);
                }
                long lDuration;
                // Read once. If it fails, the duration stays 0 and a forward wind ends on its
                // first tick.
                GetDuration(out lDuration);
                DateTime started = DateTime.Now;
                DateTime last = started;
                // WaitOne returns true once the token is cancelled. Until then each pass waits
                // about 100 ms.
                while (!token.WaitHandle.WaitOne(100))
                {
                    DateTime now = DateTime.Now;
                    // The seconds since the seek began pick the winding level; the time since the
                    // last tick scales the move.
                    double dSpeed = WindingRate((now - started).TotalSeconds);
                    // For example, rate 4 over a 100 ms tick gives 100 × 4 × 10,000 = 4,000,000
                    // units, which is 400 ms of audio.
                    long lMove = (long)((now - last).TotalMilliseconds * dSpeed * TicksPerMillisecond);
                    last = now;
                    long lPosition;
                    GetCurrentPosition(out lPosition);
                    if (oSeekState == SeekState.Rewind || oSeekState == SeekState.Review)
                    {
                        lPosition -= lMove;
                        // Clamps to 0 rather than seeking to a negative position.
                        if (lPosition <= 0)
                        {
                            SetPositions(0, AM_SEEKING_AbsolutePositioning, 0, AM_SEEKING_NoPositioning);
                            IsAudioStartPosition = true;
                            OnReachedAudioStart();
                            // A rewind ends here, while a review stays in the loop. Each later
                            // tick finds the position at 0 again, so the review pauses and raises
                            // OnReachedAudioStart every 100 ms until the seek is stopped.
                            if (oSeekState == SeekState.Rewind)
                            {
                                break;
                            }
                            _bPausedWhileSeek = true;
                            _oIMediaControl.Pause();
                            // Skips the position event, since the position is already 0.
                            continue;
                        }
                    }
                    else
                    {
                        lPosition += lMove;
                        // Clamps to the duration, and the wind ends there.
                        if (lPosition >= lDuration)
                        {
                            SetPositions(lDuration, AM_SEEKING_AbsolutePositioning, 0, AM_SEEKING_NoPositioning);
                            bReachedEnd = true;
                            break;
                        }
                    }
                    // Stop flag 0 resets _lStopPosition on every tick, so a seek drops any stop
                    // position set by Play(start, stop).
                    SetPositions(lPosition, AM_SEEKING_AbsolutePositioning, 0, AM_SEEKING_NoPositioning);
                    OnPositionChanged(this, new AudioEventArgs { CurrentState = _CurrentState, CurrentPosition = lPosition / TicksPerMillisecond });
                }
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "Seek", string.Empty, exp);
            }
            finally
            {
                // The volume is restored on every way out, including cancellation and exceptions.
                if (bWithSound && _nSupprtPlayBckDrngCueRev == 0)
                {
                    SetVolume(nVolume);
                }
                _oCurrentSeekState = SeekState.None;
                // Re-read from the graph: stopped after a rewind or wind, running or paused after
                // a review or cue.
                _CurrentState = GetCurrentState();
                // End of stream is reported only for a fast forward that reached the end, not for
                // a cue.
                if (bReachedEnd && oSeekState == SeekState.Forward)
                {
                    OnEndOfTheStream(this, new AudioEventArgs { CurrentState = _CurrentState, IsStreamEnd = true });
                }
                // Always raised, still on the seek task.
                OnSeekStop();
            }
        }

        /// <summary>
        /// The winding speed after that many seconds of winding (the four levels of the settings).
        /// </summary>
        private double WindingRate(double dSeconds)
        {
            // The thresholds are inclusive and checked in order. With level seconds 2, 4 and 6,
            // second 3 gets the level-2 rate and second 7 gets the level-4 rate.
            if (dSeconds <= _oWindingSpeed._nLevel1Second)
            {
                return _oWindingSpeed._dLevel1Rate;
            }
            if (dSeconds <= _oWindingSpeed._nLevel2Second)
            {
                return _oWindingSpeed._dLevel2Rate;
            }
            if (dSeconds <= _oWindingSpeed._nLevel3Second)
            {
                return _oWindingSpeed._dLevel3Rate;
            }
            return _oWindingSpeed._dLevel4Rate;
        }

        /// <summary>
        /// Takes the graph's pending events: at the end of the stream a play to the end stops, a
        /// play to a stop position pauses, and OnEndOfTheStream is raised.
        /// </summary>
        public override bool IsEndOfTheStream()
        {
            try
            {
                if (_oIMediaEventEx == null)
                {
                    return false;
                }
                int evCode, param1, param2;
                try
                {
                    // Timeout 0 takes at most one queued event and doesn't wait. Events left in
                    // the queue are taken by later calls.
                    _oIMediaEventEx.GetEvent(out evCode, out param1, out param2, 0);
                }
                catch (COMException)
                {
                    // DirectShow reports an empty queue with a zero timeout as an error HRESULT,
                    // which the interop raises as a COMException.
                    return true;
                }
                // Event parameters are freed right away; only the code is needed below.
                _oIMediaEventEx.FreeEventParams(evCode, param1, param2);
                if (evCode == EC_COMPLETE)
                {
                    EndPlay();
                }
                return true;
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCAudioControlImpl", "IsEndOfTheStream", string.Empty, exp);
            }
            return false;
        }

        /// <summary>
        /// Ends a play that reached the end of the file (stopped) or its stop position (paused).
        /// </summary>
        private void EndPlay()
        {
            AudioEventArgs oArgs = new AudioEventArgs();
            lock (_objLock)
            {
                // Ends only a running play. Whichever of the position task and the completion
                // event arrives second returns here without a second event.
                if (GetCurrentState() != PlayerState.Running)
                {
                    return;
                }
                long lPosition, lDuration;
                GetCurrentPosition(out lPosition);
                GetDuration(out lDuration);
                // At or past the duration the play stops; before it, the play stopped at its stop
                // position and pauses there. For example, after Play(10 s, 20 s) on a 60 s file,
                // the task sees 20.05 s, so the graph pauses and 20,050 ms is reported.
                if (lPosition >= lDuration)
                {
                    oArgs.IsStreamEnd = true;
                    _oIMediaControl.Stop();
                    _CurrentState = PlayerState.Stopped;
                }
                else
                {
                    _oIMediaControl.Pause();
                    _CurrentState = PlayerState.Paused;
                }
                long lCurrent = lPosition;
                long lStop = lDuration;
                // Current flag 0 keeps the position. The graph's stop goes back to the duration,
                // so the next Play runs to the end.
                _oIMediaSeeking.SetPositions(ref lCurrent, AM_SEEKING_NoPositioning, ref lStop, AM_SEEKING_AbsolutePositioning);
                _lStopPosition = long.MaxValue;
                // Stops the position task, which may be the very task running this code; that task
                // leaves its loop right after.
                if (_oCancelTokenSourceUpdatePos != null)
                {
                    _oCancelTokenSourceUpdatePos.Cancel();
                }
                oArgs.CurrentState = _CurrentState;
                oArgs.CurrentPosition = lPosition / TicksPerMillisecond;
            }
            // Raised after the lock is released, so other threads calling SetPositions don't wait
            // while handlers run.
            OnUpdatePositionStop(_CurrentState);
            OnEndOfTheStream(this, oArgs);
        }

        public override void SetKeys(System.Windows.Forms.Keys keys)
        {
            _oSeekKeys = keys;
        }

        /// <summary>
        /// Starts the task that reports the position every 100 ms while the graph plays and ends the
        /// play at the stop position or the end.
        /// </summary>
        private void UpdatePositionChange()
        {
            // A task still running is kept, so repeated Play calls never start a second one.
            if (_oTskUpdateCurrentPosition != null && !_oTskUpdateCurrentPosition.IsCompleted)
            {
                return;
            }
            // Replaced on every start, so StopUpdatingPositionChange always cancels the newest
            // task.
            _oCancelTokenSourceUpdatePos = new CancellationTokenSource();
            CancellationToken token = _oCancelTokenSourceUpdatePos.Token;
            _oTskUpdateCurrentPosition = Task.Factory.StartNew(() =>
            {
                while (!token.WaitHandle.WaitOne(100))
                {
                    long lPosition, lDuration;
                    // Once Clean has released the graph, these getters fail and the loop ends.
                    if (!GetCurrentPosition(out lPosition) || !GetDuration(out lDuration))
                    {
                        break;
                    }
                    OnPositionChanged(this, new AudioEventArgs { CurrentState = _CurrentState, CurrentPosition = lPosition / TicksPerMillisecond });
                    // Not checked during a seek, which moves the position past a stop position by
                    // design.
                    if (!IsSeeking() && (lPosition >= lDuration || lPosition >= _lStopPosition))
                    {
                        EndPlay();
                        break;
                    }
                }
            }, token);
        }

        private void StopUpdatingPositionChange()
        {
            Task oTask = _oTskUpdateCurrentPosition;
            // The field is cleared only below. A task that EndPlay already ended therefore still
            // passes this check, and a later Stop or Pause raises OnUpdatePositionStop again.
            if (oTask == null || _oCancelTokenSourceUpdatePos == null)
            {
                return;
            }
            _oCancelTokenSourceUpdatePos.Cancel();
            // Skips the wait when a handler on the position task itself stops it, since a task
            // can't wait for its own end.
            if (Task.CurrentId != oTask.Id)
            {
                oTask.Wait();
            }
            _oTskUpdateCurrentPosition = null;
            // Carries the state the caller set just before, such as Paused or Stopped.
            OnUpdatePositionStop(_CurrentState);
        }
    }
}
