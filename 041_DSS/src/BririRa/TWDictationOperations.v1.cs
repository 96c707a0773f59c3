/*
 * Drives audio playback of a dictation and ties it to the transcript text, wrapping a
 * TCAudioControl created in the constructor. MapAudioPositionToText turns the transcript's timed
 * tokens into a list of AudioTextMap entries, each linking an audio span in milliseconds to a
 * character range. The play, cue, review, rewind and forward methods use that list, through
 * CalculateStartEndPositionsOfPlayer, to turn a text selection or caret into audio start and stop
 * points. Position updates from the audio control are matched back to a word and raised again
 * through OnPostionChanged, together with whether the position lies inside a verbal comment.
 * Volume, speed and tone stay within fixed ranges and raise limit events at their ends. Pause and
 * stop paths store CurrentPosition, less the configured auto backspace, for the next ranged Play.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using WordController;
using VRMCommon;
using DSS.GUIControlLib;
using DSS.WorkflowLib;

using DSS.DssFormat;
using System.IO;

namespace BririRa
{
    /// <summary>
    /// Every public operation checks _oTCAudioControl first and logs exceptions through VRLog
    /// instead of rethrowing, so callers get a default result (false, 0, None or null) rather than
    /// an error.
    /// </summary>
    public class TWDictationOperations : DictationOperations
    {
        #region Private

        /// <summary>
        /// File operations object whose DocumentSavePath is the transcript path handed to
        /// MapAudioPositionToText by every play and seek method; it must be assigned before those
        /// methods run.
        /// </summary>
        private TWFileOperations oFileOperations = null;

        public TWFileOperations CurrentFileOperations
        {
            get { return oFileOperations; }
            set { oFileOperations = value; }
        }

        public bool EnableHighlight;

        /// <summary>
        /// Word-level map built by MapAudioPositionToText, kept in transcript token order; null
        /// until the first build that finds tokens, and searched by position lookups and
        /// CalculateStartEndPositionsOfPlayer.
        /// </summary>
        private List<AudioTextMap> oAudioTextMapCollection = null;
        /// <summary>
        /// Word holding the latest reported playback position; reset to null on home and
        /// position-update stop, and set to the last map entry on end and stop.
        /// </summary>
        private AudioTextMap ocurrentword = null;

        /// <summary>
        /// Last volume applied on the 0 to 100 scale; SetVolume changes it only after the audio
        /// control accepts the new level.
        /// </summary>
        private int _nCurrentVolume = 100;
        public TCAudioControl _oTCAudioControl;

        private const Int32 _nMinVolume = 0;
        private const Int32 _nMaxVolume = 100;

        /// <summary>
        /// List copy of _arSpeedChange, so IndexOf can turn a speed percentage back into a step
        /// position.
        /// </summary>
        private List<Int32> _oSpeedChangeValues;

        private const Int32 _nMinTone = -100;
        private const Int32 _nMaxTone = 100;

        /// <summary>
        /// Speed steps in percent, 10 apart from 50 to 200; SpeedUp and SpeedDown move one entry at
        /// a time through this table.
        /// </summary>
        private Int32[] _arSpeedChange = { 50, 60, 70, 80, 90, 100, 110, 120, 130, 140, 150, 160, 170, 180, 190, 200 };

        /// <summary>
        /// Position in _oSpeedChangeValues that SpeedUp and SpeedDown step from; every successful
        /// SetSpeed replaces it with the index of the speed it applied, which is -1 for a speed not
        /// in the table, such as 105.
        /// </summary>
        private Int32 _nSpeedValueIndex = 4; //can use as indicator for speed up and speed down
        /// <summary>
        /// Range value passed with every tone level to the audio control's SetTone.
        /// </summary>
        private const Int32 _nMaxToneRange = 100;
        private Int32 _nCurrentTone;

        private Int32 _nCurrentSpeed = 100; // default speed is 100% after app starts

        private const Int32 _nMaxSpeed = 200; // max speed is 200%
        private const Int32 _nMinSpeed = 50; // min speed is 50%

        private List<DssVerbalComment> oVerbalComments = null;
        private RichTextFormat.RichTextDocument oRichTextDocument = null;
        private RichTextFormat.Transcript transcript = null;
        /// <summary>
        /// Set by the position-changed handler when the reported position has moved to a different
        /// word (or to home), which decides whether the change is always reported.
        /// </summary>
        private bool bNewPosition;
        /// <summary>
        /// Auto backspace from the playback settings, given in seconds and converted once to
        /// milliseconds, for example 1.5 becomes 1500; GetCurrentPosition subtracts it from every
        /// position it returns.
        /// </summary>
        private long _autoBackspace = (long)(UtilDataManager.GetInstance().CfgPlaybackControl.dAutoBackSpace * 1000);
        #endregion

        #region Events
        public event StreamEnd OnStreamEnd;
        public event PostionChanged OnPostionChanged;
        /// <summary>
        /// Verbal comment spans checked against the playback position by the position-changed
        /// handler, IsInVerbalComment and IsPlayVerbalComment; null means no comments and makes
        /// those checks report false.
        /// </summary>
        public List<DssVerbalComment> VerbalComments
        {
            get { return oVerbalComments; }
            set { oVerbalComments = value; }
        }
        public event UpdatePositionStop OnUpdatePositionStop;
        public event VolumeMaximumReached OnVolumeMaximumReached;
        public event VolumeMinimumReached OnVolumeMinimumReached;
        public event SpeedMaximumReached OnSpeedMaximumReached;
        public event SpeedMinimumReached OnSpeedMinimumReached;
        public event ToneMaximumReached OnToneMaximumReached;
        public event ToneMinimumReached OnToneMinimumReached;
        public event Playing OnPlaying;
        public event Paused OnPaused;
        public event Rewinded OnRewinded;
        public event Forwarded OnForwarded;
        public event Reviewed OnReviewed;
        public event Cued OnCued;
        public event Stopped OnStopped;
        public event Homed OnHomed;
        public event Ended OnEnded;
        public event SeekStop OnSeekStop;
        public event ReachedStart OnReachedStart;
        #endregion
        /// <summary>
        /// Write-only; the stored document is the source MapAudioPositionToText uses once a
        /// transcript has already been created from a file path.
        /// </summary>
        public RichTextFormat.RichTextDocument RichTextContent
        {
            set
            {
                oRichTextDocument = value;
            }
        }

        public TCAudioControl AudioControl
        {
            get { return _oTCAudioControl; }
            set { _oTCAudioControl = value; }
        }

        #region Constructor and Destructor
        /// <summary>
        /// Creates the audio control and wires its events to this class's handlers. Exceptions are
        /// logged and not rethrown, so a failed factory call still yields an object whose methods
        /// find a null control.
        /// </summary>
        public TWDictationOperations()
        {
            try
            {

                _oTCAudioControl = TCComponentFactory.CreateAudioControl();
                if (_oTCAudioControl == null)
                    throw new Exception("_oTCAudioControl variable is null");

                // Each audio-control event is forwarded by a private handler below, which may add
                // its own state changes, such as clearing the current word on a position-update
                // stop.
                _oTCAudioControl.OnEndOfTheStream += new EndOfTheStream(_oTCAudioControl_OnEndOfTheStream);
                _oTCAudioControl.OnUpdatePositionStop += new UpdatePositionStop(_oTCAudioControl_OnUpdatePositionStop);
                _oTCAudioControl.OnPositionChanged += new PositionChanged(_oTCAudioControl_OnPositionChanged);
                _oTCAudioControl.OnReachedAudioStart += new ReachedAudioStart(_oTCAudioControl_OnReachedAudioStart);
                _oTCAudioControl.OnSeekStop += new SeekStop(_oTCAudioControl_OnSeekStop);
                _oTCAudioControl.OnPlaying += new Playing(_oTCAudioControl_OnPlaying);

                // Built here rather than at the field so the list exists before any speed step is
                // taken.
                _oSpeedChangeValues = new List<int>(_arSpeedChange);

                // Each of these events gets an empty handler, so direct calls such as OnHomed()
                // elsewhere in this class always have a delegate to invoke even when no outside
                // code has subscribed.
                OnVolumeMaximumReached += new VolumeMaximumReached(OnTemp);
                OnVolumeMinimumReached += new VolumeMinimumReached(OnTemp);
                OnSpeedMinimumReached += new SpeedMinimumReached(OnTemp);
                OnSpeedMaximumReached += new SpeedMaximumReached(OnTemp);
                OnToneMaximumReached += new ToneMaximumReached(OnTemp);
                OnToneMinimumReached += new ToneMinimumReached(OnTemp);

                OnPlaying += new Playing(OnTemp);
                OnPaused += new Paused(OnTemp);
                OnRewinded += new Rewinded(OnTemp);
                OnForwarded += new Forwarded(OnTemp);
                OnReviewed += new Reviewed(OnTemp);
                OnCued += new Cued(OnTemp);
                OnStopped += new Stopped(OnTemp1);
                OnHomed += new Homed(OnTemp);
                OnEnded += new Ended(OnTemp1);
                OnUpdatePositionStop += new UpdatePositionStop(OnTemp2);
                OnSeekStop += new SeekStop(OnTemp);
                OnReachedStart += new ReachedStart(OnTemp);
            }
            catch (Exception oExp)
            {
                VRLog.Output(VRLog.LogType.Error, "TWDictationOperations", "TWDictationMenuOperations", string.Empty, oExp);
            }
        }

        

        /// <summary>
        /// Forwards the audio control's reached-start notification unchanged.
        /// </summary>
        private void _oTCAudioControl_OnReachedAudioStart()
        {
            OnReachedStart();
        }
       
        #endregion

        #region File Rendering
        /// <summary>
        /// Loads an audio file into the player on its default output. A false result from the
        /// control becomes an exception that is logged, so the method returns normally either way.
        /// </summary>
        public void RenderFile(string sFile)
        {
            try
            {
                if (_oTCAudioControl == null)
                    throw new Exception("_oTCAudioControl variable is null");
                
                if (!_oTCAudioControl.RenderFile(sFile))
                    throw new Exception("Exception occurred while rendering audio file");

            }
            catch (Exception oExp)
            {
                VRLog.Output(VRLog.LogType.Error, "TWDictationOperations", "RenderFile", string.Empty, oExp);
            }
        }

        /// <summary>
        /// Same as RenderFile(string) but sends playback to the named output device.
        /// </summary>
        public void RenderFile(string sFile, string sOutputDeviceNme)
        {
            try
            {
                if (_oTCAudioControl == null)
                    throw new Exception("_oTCAudioControl variable is null");

                if (!_oTCAudioControl.RenderFile(sFile, sOutputDeviceNme))
                    throw new Exception("Exception occurred while rendering audio file");

            }
            catch (Exception oExp)
            {
                VRLog.Output(VRLog.LogType.Error, "TWDictationOperations", "RenderFile", string.Empty, oExp);
            }
        }        
        #endregion

        #region Position Change
        /// <summary>
        /// Passes the end-of-stream arguments on with this object as the sender.
        /// </summary>
        void _oTCAudioControl_OnEndOfTheStream(object sender, AudioEventArgs e)
        {
            OnStreamEnd(this, e);
        }

        /// <summary>
        /// Clearing the current word after forwarding makes the next position change search the map
        /// again and report that position as new.
        /// </summary>
        void _oTCAudioControl_OnUpdatePositionStop(PlayerState oPlayerState)
        {
            OnUpdatePositionStop(oPlayerState);
            ocurrentword = null;
        }

        /// <summary>
        /// Maps each playback position reported by the audio control to a word and raises
        /// OnPostionChanged. A change is treated as new when the position is 0, when no word is
        /// current, or when it leaves the current word's inclusive span; otherwise the current word
        /// is kept without a search.
        /// </summary>
        void _oTCAudioControl_OnPositionChanged(object sender, AudioEventArgs e)
        {
            try
            {

                long lngAudioPosition = e.CurrentPosition;
                bNewPosition = false;
                // Position 0 reports a synthetic word at text offset 0 with zero length, so
                // listeners can place the caret at the document start without any map.
                if (lngAudioPosition == 0)
                {
                   bNewPosition = true;
                   AudioTextMap oHomeMap = new AudioTextMap();
                   oHomeMap.TextPos = 0;
                   oHomeMap.SelectionLength = 0;
                   ocurrentword = oHomeMap;
                }
                else
                {
                    // Without a map there is no word to report, so nothing is raised for non-zero
                    // positions.
                    if (oAudioTextMapCollection == null)                                                              
                        return;
                    

                    if (ocurrentword != null)
                    {
                        // Example: a word starting at 1000 with Duration 300 covers 1000 to 1300
                        // inclusive, so 1250 keeps it and 1301 triggers a new search.
                        if (lngAudioPosition < ocurrentword.AudioStartPosition || lngAudioPosition > ocurrentword.AudioStartPosition + ocurrentword.Duration)
                        {
                            // The search may return null when the position falls in a gap between
                            // words; the null is reported, and because no word is current the next
                            // change searches again.
                            ocurrentword = oAudioTextMapCollection.Where(x => lngAudioPosition >= x.AudioStartPosition && lngAudioPosition <= x.AudioStartPosition + x.Duration)
                                .FirstOrDefault();
                            bNewPosition = true;
                        }
                        
                    }
                    else
                    {
                        // An empty map leaves the current word null, but the position is still
                        // marked as new.
                        if (oAudioTextMapCollection.Count() > 0)
                        {
                            ocurrentword = oAudioTextMapCollection.Where(x => lngAudioPosition >= x.AudioStartPosition && lngAudioPosition <= x.AudioStartPosition + x.Duration)
                                .FirstOrDefault();
                        }
                        bNewPosition = true;
                    }
                }

                if (bNewPosition)
                {
                    // A verbal comment is matched when the position lies inside its StartTime to
                    // EndTime span, both ends included; the flag is true only when the matched
                    // entry has a positive EndTime.
                    if (VerbalComments != null)
                    {
                        bool inVerbal = false;
                        var oVerbal = VerbalComments.Where(x => lngAudioPosition >= x.StartTime && lngAudioPosition <= x.EndTime).FirstOrDefault();
                        if (oVerbal.EndTime > 0)
                            inVerbal = true;
                        
                        OnPostionChanged(ocurrentword, inVerbal);
                    }
                    else
                    {
                        OnPostionChanged(ocurrentword, false);
                    }
                }
                else
                {
                    // An unchanged word is reported again only when verbal comments exist, so
                    // listeners can follow the position entering or leaving a comment inside the
                    // same word; without comments such updates raise nothing.
                    if (VerbalComments != null)
                    {
                        bool inVerbal = false;
                        var oVerbal = VerbalComments.Where(x => lngAudioPosition >= x.StartTime && lngAudioPosition <= x.EndTime).FirstOrDefault();
                        if (oVerbal.EndTime > 0)
                            inVerbal = true;
                        OnPostionChanged(ocurrentword, inVerbal);
                    }
                    
                }
            }
            catch (Exception oExp)
            {
                VRLog.Output(VRLog.LogType.Error, "TWDictationOperations", "_oTCAudioControl_OnPositionChanged", string.Empty, oExp);
            }

        }

        #endregion

        #region Map Audio Position to Text

        /// <summary>
        /// Rebuilds the word map from the transcript's timed tokens. The first call reads the
        /// transcript from sDocumentPath; once a transcript exists, later calls rebuild it from the
        /// document set through RichTextContent and ignore the path.
        /// </summary>
        public void MapAudioPositionToText(string sDocumentPath)
        {
            try
            {
                AudioTextMap oAudioTextMap = null;
                RichTextFormat.RTFPlaybackTokenCollection playBackTokenCollection = null;
                if (transcript == null)
                {
                    transcript = RichTextFormat.Transcript.Create(sDocumentPath);
                }
                else
                {
                    transcript = RichTextFormat.Transcript.Create(oRichTextDocument);
                }
                if (transcript != null)
                {
                    playBackTokenCollection = transcript.VRTokens;

                    // A new list replaces the old one only when tokens exist; with no tokens and
                    // no earlier list the method logs and stops, while an earlier list is kept
                    // unchanged.
                    if (playBackTokenCollection.Count > 0)                       
                        oAudioTextMapCollection = new List<AudioTextMap>();

                    if (oAudioTextMapCollection == null)
                    {
                        VRLog.Output(VRLog.LogType.Error, "TWDictationOperations", "MapAudioPositionToText", "oAudioTextMapCollection == null");
                        return;
                    }
                    
                    for (int i = 0; i < playBackTokenCollection.Count; i++)
                    {
                        // Zero-length tokens have no text to select, so they get no map entry.
                        if (playBackTokenCollection[i].Length == 0)
                            continue;

                        oAudioTextMap = new AudioTextMap();
                        oAudioTextMap.AudioStartPosition = playBackTokenCollection[i].StartTime;
                        oAudioTextMap.Duration = playBackTokenCollection[i].Duration;
                        // AudioEndPosition is stored so GetCurrentTextPosition can compare end
                        // times directly; for StartTime 2000 and Duration 450 it is 2450.
                        oAudioTextMap.AudioEndPosition = oAudioTextMap.AudioStartPosition + oAudioTextMap.Duration;
                        oAudioTextMap.SelectionLength = playBackTokenCollection[i].Length;
                        oAudioTextMap.TextPos = playBackTokenCollection[i].StartPosition;
                        oAudioTextMapCollection.Add(oAudioTextMap);

                    }
                }

            }
            catch (Exception oExp)
            {
                VRLog.Output(VRLog.LogType.Error, "TWDictationOperations", "MapAudioPositionToText", string.Empty, oExp);
            }
        }

        /// <summary>
        /// Returns the text offset of the first word, by audio start, whose end lies after
        /// playbackPosition. Example: words ending at 1200 and 1800 with a position of 1500 give
        /// the second word's TextPos. Returns 0 when no word ends later or when no map exists, the
        /// latter through the caught exception.
        /// </summary>
        public int GetCurrentTextPosition(int playbackPosition)
        {
            try
            {
                var oItemList = oAudioTextMapCollection.Where(x => x.AudioEndPosition > playbackPosition)
                    .OrderBy(x => x.AudioStartPosition);

                if (oItemList.Count() == 0)
                    return 0;

                return oItemList.FirstOrDefault().TextPos;
            }
            catch (Exception oExp)
            {
                VRLog.Output(VRLog.LogType.Error, "TWDictationOperations", "GetCurrentTextPosition", string.Empty, oExp);
                return 0;
            }
        }

        /// <summary>
        /// Returns the audio start of the word whose character range holds currentTextPosition, the
        /// range end being exclusive. For a caret in the gap between words, the next word by text
        /// offset is used; past the last word, or without a map, the result is 0.
        /// </summary>
        public int GetCurrentSpeechPosition(int currentTextPosition)
        {
            try
            {
                IEnumerable<AudioTextMap> oItemList = oAudioTextMapCollection.
                        Where(x => x.TextPos <= currentTextPosition && (x.TextPos + x.SelectionLength) > currentTextPosition);

                if (oItemList.Count() == 0)//position is in silence
                {
                    oItemList = oAudioTextMapCollection.Where(x =>
                        x.TextPos > currentTextPosition).OrderBy(x => x.TextPos);

                    if (oItemList.Count() == 0)
                        return 0;

                    return oItemList.FirstOrDefault().AudioStartPosition;                    
                }

                return oItemList.FirstOrDefault().AudioStartPosition;
            }
            catch (Exception oExp)
            {
                VRLog.Output(VRLog.LogType.Error, "TWDictationOperations", "GetCurrentPosition", string.Empty, oExp);
                return 0;
            }
        }
        #endregion

        #region Button Operations

        /// <summary>
        /// Reads the player position, converts it to milliseconds and moves it back by the auto
        /// backspace, never below zero. Example: a raw position of 52,000,000 becomes 5200 ms, and
        /// with a 2000 ms backspace the result is 3200. It also clears IsTCWClicked, so the next
        /// ranged Play starts from CurrentPosition.
        /// </summary>
        public long GetCurrentPosition()
        {
            IsTCWClicked = false;
            long seconds;
            _oTCAudioControl.GetCurrentPosition(out seconds);
            // Dividing by 10000 undoes MillSecToMediaTime, turning units of 100 nanoseconds into
            // milliseconds.
            long curPos = seconds / 10000;
            if (curPos - _autoBackspace >= 0)
            {
                curPos -= _autoBackspace;
            }
            else
            {
                curPos = 0;
            }
            return curPos;
        }

        /// <summary>
        /// To get collection of words and its start,stop positions,which are not utterred in speakable text.
        /// </summary>
        /// <param name="sDocumentPath">Path of file to be rendered</param>
        /// <returns></returns>
        public RichTextFormat.RTFPlaybackTokenCollection GetNonUtteringWordsCollection(string sDocumentPath)
        {
            RichTextFormat.Transcript oTranscript;
            RichTextFormat.RTFPlaybackTokenCollection oTokenCollection = null;
            try
            {
                oTranscript = RichTextFormat.Transcript.Create(sDocumentPath);
                if (oTranscript != null)
                {
                    oTokenCollection = oTranscript.NonVRTokens;
                }

            }
            catch (Exception oExp)
            {
                VRLog.Output(VRLog.LogType.Error, "TWDictationOperations", "GetNonUtteringWordsCollection", string.Empty, oExp);
            }
            return oTokenCollection;
        }

        /// <summary>
        /// Returns None when no control exists or the query fails.
        /// </summary>
        public SeekState GetCurrentSeekState()
        {
            SeekState oCurrentSeekState = SeekState.None;
            try
            {
                if (_oTCAudioControl == null)
                    throw new Exception("_oTCAudioControl is null");

                oCurrentSeekState = _oTCAudioControl.GetCurrentSeekState();
            }
            catch (Exception oExp)
            {
                VRLog.Output(VRLog.LogType.Error, "TWDictationOperations", "GetCurrentSeekState", string.Empty, oExp);
            }

            return oCurrentSeekState;
        }
        #region Volume and Speed
        public int MinSpeed
        {
            get { return _nMinSpeed; }
        }

        public int MaxSpeed
        {
            get { return _nMaxSpeed; }
        }

        public int MinVolume
        {
            get { return _nMinVolume; }
        }

        public int MaxVolume
        {
            get { return _nMaxVolume; }
        }

        public int MinTone
        {
            get { return _nMinTone; }
        }

        public int MaxTone
        {
            get { return _nMaxTone; }
        }
        /// <summary>
        /// The setter only stores an in-range value and ignores others; unlike SetTone it does not
        /// change the audio or raise limit events.
        /// </summary>
        public Int32 CurrentTone
        {
            get { return _nCurrentTone; }
            set
            {
                if (value >= _nMinTone && value <= _nMaxTone)
                    _nCurrentTone = value;
            }
        }

        /// <summary>
        /// Stores an in-range value without sending it to the audio control; SetVolume is the path
        /// that changes what is heard.
        /// </summary>
        public Int32 CurrentVolume
        {
            get { return _nCurrentVolume; }
            set
            {
                if (value >= _nMinVolume && value <= _nMaxVolume)
                    _nCurrentVolume = value;
            }
        }

        /// <summary>
        /// Stores an in-range speed without applying it or updating SpeedValueIndex; SetSpeed does
        /// both.
        /// </summary>
        public Int32 CurrrentSpeed
        {
            get { return _nCurrentSpeed; }
            set
            {
                if (value >= _nMinSpeed && value <= _nMaxSpeed)
                    _nCurrentSpeed = value;
            }
        }

        public List<Int32> SpeedChangeValues
        {
            get { return _oSpeedChangeValues; }
        }
        public Int32 SpeedValueIndex
        {
            get { return _nSpeedValueIndex; }
        }

        /// <summary>
        /// True only when a map has been built and holds at least one word; the play and seek
        /// methods check it to choose between word-based positioning and plain playback.
        /// </summary>
        public bool TimeDataExists
        {
            get
            {
                if (oAudioTextMapCollection == null || oAudioTextMapCollection.Count <= 0)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// Last stored playback position in milliseconds, already reduced by the auto backspace;
        /// written by the pause, stop and stop-seek paths and read by Play(start, end) and the
        /// verbal comment checks.
        /// </summary>
        public long CurrentPosition { get; set; }

        /// <summary>
        /// When false, Play(start, end) ignores the start word and starts from CurrentPosition;
        /// GetCurrentPosition sets it to false on every call.
        /// </summary>
        public bool IsTCWClicked { get; set; }

        /// <summary>
        /// To set volume level
        /// </summary>
        /// <param name="nValue">Volume level</param>
        public void SetVolume(Int32 nValue)
        {
            // Out-of-range values are ignored silently, with no event and no change.
            if (nValue >= _nMinVolume && nValue <= _nMaxVolume)
            {
                try
                {
                    if (_oTCAudioControl == null)
                        return;
                    // The 0 to 100 level becomes a negative attenuation that falls off
                    // quadratically: 90 gives -(10*10) = -100, 50 gives -2500 and 0 gives -10000;
                    // the clamp keeps the value between -10000 and 0.
                    Int32 val = _nMaxVolume - nValue;
                    val = -(val * val);
                    val = Math.Min(0, Math.Max(-10000, val));
                    if (!_oTCAudioControl.SetVolume(val))
                    {
                        return;
                    }
                    // The stored level and the limit events change only after the control accepts
                    // the new volume.
                    _nCurrentVolume = nValue;

                    if (_nCurrentVolume == _nMaxVolume)
                        OnVolumeMaximumReached();
                    else if (_nCurrentVolume == _nMinVolume)
                        OnVolumeMinimumReached();
                }
                catch (Exception oExp)
                {
                    VRLog.Output(VRLog.LogType.Error, "TWDictationOperations", "SetVolume", string.Empty, oExp);
                }
            }
        }

        /// <summary>
        /// To Set speed
        /// </summary>
        /// <param name="nValue">speed level</param>
        public void SetSpeed(Int32 nValue)
        {
            if (nValue >= _nMinSpeed && nValue <= _nMaxSpeed)
            {
                try
                {
                    if (_oTCAudioControl == null)
                        throw new Exception("_oTCAudioControl variable is null");

                    // Percent becomes a rate factor for the control, for example 150 becomes 1.5.
                    double dSpeed = (double)nValue / 100.00;

                    if (!_oTCAudioControl.SetSpeed(dSpeed))
                        throw new Exception("Exception occurred while setting speed");

                    _nCurrentSpeed = nValue;
                    // A speed that is not one of the table steps gives -1 here.
                    _nSpeedValueIndex = _oSpeedChangeValues.IndexOf(_nCurrentSpeed);

                    if (_nCurrentSpeed == _nMaxSpeed)
                        OnSpeedMaximumReached();
                    else if (_nCurrentSpeed == _nMinSpeed)
                        OnSpeedMinimumReached();
                }
                catch (Exception oExp)
                {
                    VRLog.Output(VRLog.LogType.Error, "TWDictationOperations", "SetSpeed", string.Empty, oExp);
                }

            }
        }

        /// <summary>
        /// To set tone
        /// </summary>
        /// <param name="nLevel">tone level</param>
        public void SetTone(Int32 nLevel)
        {
            if (nLevel < _nMinTone || nLevel > _nMaxTone)
                return;

            try
            {
                if (_oTCAudioControl == null)
                    throw new Exception("_oTCAudioControl variable is null");

                // The level is sent together with the fixed range of 100; the stored tone and
                // limit events change only after the control accepts it.
                if (!_oTCAudioControl.SetTone(nLevel, _nMaxToneRange))
                    throw new Exception("Exception occurred while setting tone");

                _nCurrentTone = nLevel;

                if (_nCurrentTone == _nMaxTone)
                    OnToneMaximumReached();
                else if (_nCurrentTone == _nMinTone)
                    OnToneMinimumReached();

            }
            catch (Exception oExp)
            {
                VRLog.Output(VRLog.LogType.Error, "TWDictationOperations", "SetTone", string.Empty, oExp);
            }
        }
        #endregion

        /// <summary>
        /// To perform home operation
        /// </summary>
        public override void Home()
        {
            // Moves playback to the start and clears the current word so the next position change
            // searches the map again.
            try
            {
                if (_oTCAudioControl == null)
                    throw new Exception("_oTCAudioControl variable is null");

                long lngCurPosition;
                _oTCAudioControl.GetDuration(out lngCurPosition);

                // Passes the full duration read by GetDuration, the same value that Play(start,
                // end) uses as its stop when no end word is given.
                _oTCAudioControl.SetPositions(0, 0, lngCurPosition, 1);

                if (!_oTCAudioControl.Home())
                    throw new Exception("Exception occurred while performing home operation");

                ocurrentword = null;

                OnHomed();

            }
            catch (Exception oExp)
            {
                VRLog.Output(VRLog.LogType.Error, "TWDictationOperations", "Home", string.Empty, oExp);
            }
        }

        /// <summary>
        /// Toggles rewinding: a second call while a rewind is running stops it; any other state
        /// starts one.
        /// </summary>
        public override void Rewind()
        {
            try
            {
                if (_oTCAudioControl == null)
                    throw new Exception("_oTCAudioControl variable is null");

                if (_oTCAudioControl.IsSeeking() && _oTCAudioControl.GetCurrentSeekState() == SeekState.Rewind)
                    StopSeek();
                else
                    StartSeek(SeekState.Rewind, false);
            }
            catch (Exception oExp)
            {
                VRLog.Output(VRLog.LogType.Error, "TWDictationOperations", "Rewind", string.Empty, oExp);
            }
        }
        /// <summary>
        /// Rewinds from the end of the word just before the caret. The end search is given the
        /// caret offset as an exclusive end, so a caret at offset 6 right after a word spanning 0
        /// to 4 and a space picks that word, and seeking starts at its AudioStartPosition plus
        /// Duration.
        /// </summary>
        public override void Rewind(long lTextStartPosition, long lTextStopPosition)
        {
            try
            {
                if (_oTCAudioControl == null)
                    throw new Exception("_oTCAudioControl variable is null");

                if (_oTCAudioControl.IsSeeking() && _oTCAudioControl.GetCurrentSeekState() == SeekState.Rewind)
                {
                    StopSeek();
                }
                else
                {
                    long lngCurPosition;
                    _oTCAudioControl.GetDuration(out lngCurPosition);
                    _oTCAudioControl.SetPositions(0, 0, lngCurPosition, 1);

                    if (TimeDataExists)
                    {
                        AudioTextMap oStart = null;
                        AudioTextMap oEnd = null;
                        // The map is rebuilt before the search so it follows the current
                        // transcript.
                        MapAudioPositionToText(oFileOperations.DocumentSavePath);
                        CalculateStartEndPositionsOfPlayer(out oStart, out oEnd, -1, lTextStartPosition);
                        // When no earlier word is found, for example with the caret before the
                        // first word, nothing is started.
                        if (oEnd != null)
                        {
                            _oTCAudioControl.SetPositions(MillSecToMediaTime(oEnd.AudioStartPosition + oEnd.Duration), 1, 0, 0);
                            StartSeek(SeekState.Rewind, false);
                        }
                    }                   
                    else
                        StartSeek(SeekState.Rewind, false);                    
                }
            }
            catch (Exception oExp)
            {
                VRLog.Output(VRLog.LogType.Error, "TWDictationOperations", "Rewind", string.Empty, oExp);
            }
        }
        /// <summary>
        /// Fast-forwards from the start of the word at or after the caret, found by the start
        /// search with no end limit; a second call while forwarding stops the seek.
        /// </summary>
        public override void FastForward(long lTextStartPosition, long lTextStopPosition)
        {
            try
            {
                if (_oTCAudioControl == null)
                    throw new Exception("_oTCAudioControl variable is null");

                if (_oTCAudioControl.IsSeeking() && _oTCAudioControl.GetCurrentSeekState() == SeekState.Forward)
                {
                    StopSeek();
                }
                else
                {
                    long lngCurPosition;
                    _oTCAudioControl.GetDuration(out lngCurPosition);
                    _oTCAudioControl.SetPositions(0, 0, lngCurPosition, 1);

                    if (TimeDataExists)
                    {
                        AudioTextMap oStart = null;
                        AudioTextMap oEnd = null;
                        MapAudioPositionToText(oFileOperations.DocumentSavePath);
                        CalculateStartEndPositionsOfPlayer(out oStart, out oEnd, lTextStartPosition, -1);
                        // With the caret past the last word no start is found and no seek begins.
                        if (oStart != null)
                        {
                            _oTCAudioControl.SetPositions(MillSecToMediaTime(oStart.AudioStartPosition), 1, 0, 0);
                            StartSeek(SeekState.Forward, false);
                        }
                    }                    
                    else
                        StartSeek(SeekState.Forward, false);
                }
            }
            catch (Exception oExp)
            {
                VRLog.Output(VRLog.LogType.Error, "TWDictationOperations", "FastForward", string.Empty, oExp);
            }
        }     

        /// <summary>
        /// Toggles forward seeking without using the text: stops an active forward seek, otherwise
        /// starts one from the current position.
        /// </summary>
        public override void FastForward()
        {
            try
            {
                if (_oTCAudioControl == null)
                    throw new Exception("_oTCAudioControl variable is null");

                if (_oTCAudioControl.IsSeeking() && _oTCAudioControl.GetCurrentSeekState() == SeekState.Forward)
                    StopSeek();
                else
                    StartSeek(SeekState.Forward, false);

            }
            catch (Exception oExp)
            {
                VRLog.Output(VRLog.LogType.Error, "TWDictationOperations", "FastForward", string.Empty, oExp);
            }
        }

        /// <summary>
        /// Starts a review seek while playing. When the player is not running it acts like
        /// Rewind(start, stop): it returns if a rewind is already active and otherwise rewinds from
        /// the end of the word before the caret.
        /// </summary>
        public void Review(long lTextStartPosition, long lTextStopPosition, bool bReviewFromMenu = false)
        {
            try
            {
                if (_oTCAudioControl == null)
                    throw new Exception("_oTCAudioControl variable is null");

                if (_oTCAudioControl.GetCurrentState() == PlayerState.None)
                    throw new Exception("PlayerState is none");

                // The position range is reset to the full duration only outside a terminal-service
                // session and when no seek is active.
                if ((RemoteSession.Session != RemoteMode.TerminalService) && !_oTCAudioControl.IsSeeking())
                {
                    long lngCurPosition;
                    _oTCAudioControl.GetDuration(out lngCurPosition);
                    _oTCAudioControl.SetPositions(0, 0, lngCurPosition, 1);
                }

                if (_oTCAudioControl.GetCurrentState() == PlayerState.Running)
                {
                    StartSeek(SeekState.Review, bReviewFromMenu);
                }
                else
                {

                    if (_oTCAudioControl.IsSeeking() && _oTCAudioControl.GetCurrentSeekState() == SeekState.Rewind)
                        return;

                    if (TimeDataExists)
                    {
                        AudioTextMap oStart = null;
                        AudioTextMap oEnd = null;
                        MapAudioPositionToText(oFileOperations.DocumentSavePath);
                        CalculateStartEndPositionsOfPlayer(out oStart, out oEnd, -1, lTextStartPosition);
                        if (oEnd != null)
                        {
                            _oTCAudioControl.SetPositions(MillSecToMediaTime(oEnd.AudioStartPosition + oEnd.Duration), 1, 0, 0);
                            StartSeek(SeekState.Rewind, false);
                        }
                    }
                    else
                        StartSeek(SeekState.Rewind, false);
                }
            }
            catch (Exception oExp)
            {
                VRLog.Output(VRLog.LogType.Error, "TWDictationOperations", "Review", string.Empty, oExp);
            }
        }

        public PlayerState GetCurrentState()
        {
            PlayerState ps = PlayerState.None;
            try
            {
                if (_oTCAudioControl == null)
                    throw new Exception("_oTCAudioControl is null");

                ps = _oTCAudioControl.GetCurrentState();
            }
            catch (Exception oExp)
            {
                VRLog.Output(VRLog.LogType.Error, "TWDictationOperations", "GetCurrentState", string.Empty, oExp);
            }

            return ps;
        }

        /// <summary>
        /// Mirror of Review for cueing: while playing it starts a cue seek; otherwise it returns if
        /// already forwarding, or fast-forwards from the start of the word at or after the caret.
        /// </summary>
        public void Cue(long lTextStartPosition, long lTextStopPosition)
        {
            try
            {
                if (_oTCAudioControl == null)
                    throw new Exception("_oTCAudioControl variable is null");

                PlayerState ps = _oTCAudioControl.GetCurrentState();

                if (ps == PlayerState.None)
                    throw new Exception("Player state is null");

                if (!_oTCAudioControl.IsSeeking())
                {
                    long lngCurPosition;
                    _oTCAudioControl.GetDuration(out lngCurPosition);
                    _oTCAudioControl.SetPositions(0, 0, lngCurPosition, 1);
                }

                if (ps == PlayerState.Running)
                {
                    StartSeek(SeekState.Cue, false);
                }
                else
                {
                    if (_oTCAudioControl.IsSeeking() && _oTCAudioControl.GetCurrentSeekState() == SeekState.Forward)
                        return;

                    if (TimeDataExists)
                    {
                        AudioTextMap oStart = null;
                        AudioTextMap oEnd = null;
                        MapAudioPositionToText(oFileOperations.DocumentSavePath);
                        CalculateStartEndPositionsOfPlayer(out oStart, out oEnd, lTextStartPosition, -1);
                        if (oStart != null)
                        {
                            _oTCAudioControl.SetPositions(MillSecToMediaTime(oStart.AudioStartPosition), 1, 0, 0);
                            StartSeek(SeekState.Forward, false);
                        }
                    }
                    else
                        StartSeek(SeekState.Forward, false);
                }
            }
            catch (Exception oExp)
            {
                VRLog.Output(VRLog.LogType.Error, "TWDictationOperations", "Cue", string.Empty, oExp);
            }
        }

        /// <summary>
        /// Both tests use the values read before End runs, so exactly one of End and Home is
        /// called: any position short of the duration jumps to the end, and the end jumps home.
        /// </summary>
        public void SwitchHomeEnd()
        {
            long lngEndPosition;
            long lngCurrentPosition;

            _oTCAudioControl.GetDuration(out lngEndPosition);
            _oTCAudioControl.GetCurrentPosition(out lngCurrentPosition);

            if (lngCurrentPosition != lngEndPosition)
                End();

            if (lngCurrentPosition == lngEndPosition)
                Home();
        }

        /// <summary>
        /// Stops any active seek and records the landing point, with auto backspace applied, as
        /// CurrentPosition.
        /// </summary>
        public void StopSeek()
        {
            try
            {
                if (_oTCAudioControl == null)
                    throw new Exception("_oTCAudioControl is null");

                if (_oTCAudioControl.IsSeeking())
                {
                    if (!_oTCAudioControl.StopSeek())
                        throw new Exception("Exception occured while stop seeking");
                }
                CurrentPosition = GetCurrentPosition();
            }
            catch (Exception oExp)
            {
                VRLog.Output(VRLog.LogType.Error, "TWDictationOperations", "StopSeek", string.Empty, oExp);
            }
        }

        /// <summary>
        /// Passes the requested seek to the control and then raises the event matching the seek
        /// kind; a state outside the four cases raises nothing.
        /// </summary>
        public void StartSeek(SeekState oRequestedState, bool bReviewFromMenu = false)
        {
            try
            {
                if (_oTCAudioControl == null)
                    throw new Exception("_oTCAudioControl variable is null");

                _oTCAudioControl.StartSeek(oRequestedState, bReviewFromMenu);
                switch (oRequestedState)
                {
                    case SeekState.Rewind:
                        OnRewinded();
                        break;

                    case SeekState.Forward:
                        OnForwarded();
                        break;

                    case SeekState.Review:
                        OnReviewed();
                        break;

                    case SeekState.Cue:
                        OnCued();
                        break;
                }
            }
            catch (Exception oExp)
            {
                VRLog.Output(VRLog.LogType.Error, "TWDictationOperations", "StartSeek", string.Empty, oExp);
            }
        }

        /// <summary>
        /// Jumps to the end, marks the last word of the map as current when time data exists, and
        /// raises OnEnded with the current word, which may be null or left over from earlier
        /// playback when no map exists.
        /// </summary>
        public override void End()
        {
            try
            {
                if (_oTCAudioControl == null)
                    throw new Exception("_oAudioPlayer variable is null");

                if (!_oTCAudioControl.End())
                    throw new Exception("Exception occurred while performing end operation");

                if(TimeDataExists)
                     ocurrentword = oAudioTextMapCollection.Last();
                OnEnded(ocurrentword);
            }
            catch (Exception oExp)
            {
                VRLog.Output(VRLog.LogType.Error, "TWDictationOperations", "End", string.Empty, oExp);
            }
        }

        /// <summary>
        /// Moves one step up the speed table from SpeedValueIndex. Example: at index 5 (100%) the
        /// next speed is 110%. The guard stops at 200%.
        /// </summary>
        public void SpeedUp()
        {
            if (_nCurrentSpeed >= _nMaxSpeed)
                return;

            try
            {
                if (_oSpeedChangeValues == null)
                    throw new Exception("_oSpeedChangeRange is null");

                SetSpeed(_oSpeedChangeValues[_nSpeedValueIndex + 1]);
            }
            catch (Exception oExp)
            {
                VRLog.Output(VRLog.LogType.Error, "TWDictationOperations", "SpeedUp", string.Empty, oExp);
            }
        }

        /// <summary>
        /// Moves one step down the speed table; at 50% it does nothing.
        /// </summary>
        public void SpeedDown()
        {

            if (_nCurrentSpeed <= _nMinSpeed)
                return;

            try
            {
                if (_oSpeedChangeValues == null)
                    throw new Exception("_oSpeedChangeRange is null");

                SetSpeed(_oSpeedChangeValues[_nSpeedValueIndex - 1]);
            }
            catch (Exception oExp)
            {
                VRLog.Output(VRLog.LogType.Error, "TWDictationOperations", "SpeedDown", string.Empty, oExp);
            }
        }
        /// <summary>
        /// Tone changes in steps of 1 within -100 to 100, each step applied through SetTone.
        /// </summary>
        public void ToneUp()
        {
            if (_nCurrentTone < _nMaxTone)
                SetTone(_nCurrentTone + 1);
        }
        public void Tonedown()
        {
            if (_nCurrentTone > _nMinTone)
                SetTone(_nCurrentTone - 1);
        }
        /// <summary>
        /// To perform increment sound level function
        /// </summary>
        public override void VolumeUp()
        {
            // Volume changes one unit per call; SetVolume converts it and raises the limit event
            // at 0 or 100.
            if (_nCurrentVolume < _nMaxVolume)
                SetVolume(_nCurrentVolume + 1);
        }

        /// <summary>
        /// To perform decrement sound level function
        /// </summary>
        public override void VolumeDown()
        {
            if (_nCurrentVolume > _nMinVolume)
                SetVolume(_nCurrentVolume - 1);
        }

        /// <summary>
        /// Empty handlers subscribed in the constructor so the events always have a delegate to
        /// call.
        /// </summary>
        private void OnTemp()
        {

        }

        private void OnTemp1(AudioTextMap oCurrentWord)
        {

        }

        private void OnTemp2(PlayerState oPlayerState)
        {

        }

        #endregion

        /// <summary>
        /// Forwards the control's seek-stop notification.
        /// </summary>
        private void _oTCAudioControl_OnSeekStop()
        {
            OnSeekStop();
        }

        /// <summary>
        /// Forwards the control's playing notification.
        /// </summary>
        void _oTCAudioControl_OnPlaying()
        {
            OnPlaying();
        }

        /// <summary>
        /// Pauses only when playback is running; returns false when there is no control, when the
        /// player is in any other state, or when Pause fails.
        /// </summary>
        public override bool PausePlayback()
        {
            if (_oTCAudioControl == null)
                return false;

            if (_oTCAudioControl.GetCurrentState() != PlayerState.Running)
                return false;

            return Pause();
        }

        /// <summary>
        /// Toggles between play and pause without a text range. Before playing the map is rebuilt
        /// so later position updates match the current transcript; on pause the stored position is
        /// refreshed.
        /// </summary>
        public override void PlayStop()
        {
            try
            {
                if (_oTCAudioControl == null)
                    throw new Exception("_oTCAudioControl variable is null");

                PlayerState ps = _oTCAudioControl.GetCurrentState();

                if (ps == PlayerState.None)
                    throw new Exception("PlayerState is none");

                if (ps != PlayerState.Running)
                {
                    MapAudioPositionToText(oFileOperations.DocumentSavePath);
                    Play();
                }
                else if (ps == PlayerState.Running)
                {
                    Pause();
                    CurrentPosition = GetCurrentPosition();
                }
            }
            catch (Exception oExp)
            {
                VRLog.Output(VRLog.LogType.Error, "TWDictationOperations", "PlayStop", string.Empty, oExp);
            }
        }

        /// <summary>
        /// Toggles playback for a text selection. Equal start and end mean no selection, so the end
        /// becomes -1 and playback runs to the file end; a start of 0 becomes -1, meaning no start
        /// word is looked up.
        /// </summary>
        public void PlayStop(long nStartPosition, long nEndPosition)
        {
            try
            {
                if (_oTCAudioControl == null)
                    return;

                PlayerState ps = _oTCAudioControl.GetCurrentState();

                if (ps == PlayerState.None)
                    return;

                if (ps != PlayerState.Running)
                {
                    AudioTextMap oStart = null;
                    AudioTextMap oEnd = null;

                    MapAudioPositionToText(oFileOperations.DocumentSavePath);

                    if (TimeDataExists)
                    {
                        if (nStartPosition == nEndPosition)
                            nEndPosition = -1;

                        if (nStartPosition == 0)
                            nStartPosition = -1;

                        CalculateStartEndPositionsOfPlayer(out oStart, out oEnd, nStartPosition, nEndPosition);
                        // Plays only when each requested bound resolved to a word. Example: a
                        // selection lying wholly in a gap between words finds no start word and
                        // plays nothing.
                        if ((oStart != null || nStartPosition == -1) && (nEndPosition == -1 || oEnd != null))
                            Play(oStart, oEnd);
                    }
                    else
                        Play();
                }
                else if (ps == PlayerState.Running)
                {
                    Pause();
                    CurrentPosition = GetCurrentPosition();
                }
            }
            catch (Exception oExp)
            {
                VRLog.Output(VRLog.LogType.Error, "TWDictationOperations", "PlayStop", string.Empty, oExp);
            }
        }
        /// <summary>
        /// Turns text offsets into the words that bound playback, -1 meaning that bound is not
        /// requested. The start bound takes the word containing the offset, or the next word when
        /// it lies in a gap, unless the selection ends before that word. The end offset is
        /// exclusive and selects the word containing the character before it, or the word before a
        /// gap.
        /// </summary>
        private void CalculateStartEndPositionsOfPlayer(out AudioTextMap oStart, out AudioTextMap oEnd, long lTextStartPosition, long lTextEndPosition)
        {
            oStart = null;
            oEnd = null;
            if (oAudioTextMapCollection != null && oAudioTextMapCollection.Count > 0)
            {
                AudioTextMap oMap = null;
                int prevIndex = 0;
                if ((long)-1 != lTextStartPosition)
                {
                    for (int i = 0; i < oAudioTextMapCollection.Count; i++)
                    {
                        oMap = oAudioTextMapCollection[i];
                        // Example with words at offsets 0 (length 5) and 6 (length 3): start 2
                        // falls inside the first word; start 5, the space, skips it and is taken
                        // by the second word unless the end offset is below 6.
                        if (lTextStartPosition >= oMap.TextPos)
                        {
                            if (lTextStartPosition > oMap.TextPos + oMap.SelectionLength - 1)
                                continue;
                            oStart = oAudioTextMapCollection[i];
                            break;
                        }

                        if (lTextEndPosition != -1 && lTextEndPosition < oMap.TextPos)
                            break;
                        oStart = oAudioTextMapCollection[i];
                        break;
                    }
                }
                prevIndex = 0;

                if ((long)-1 != lTextEndPosition)
                {
                    oMap = null;
                    for (int i = 0; i < oAudioTextMapCollection.Count; i++)
                    {
                        oMap = oAudioTextMapCollection[i];
                        prevIndex = i;
                        // With the same words, end 7 falls inside the second word and selects it,
                        // while end 6 fails this test on the second word and so selects the first
                        // word.
                        if (lTextEndPosition >= oMap.TextPos + 1)
                        {
                            if (lTextEndPosition > oMap.TextPos + oMap.SelectionLength)
                                continue;

                            oEnd = oAudioTextMapCollection[i];
                            break;
                        }
                        else
                        {
                            // An end offset at or before the first word's start leaves no word
                            // before it, so oEnd stays null.
                            if (i == 0)
                                break;

                            oEnd = oAudioTextMapCollection[i - 1];
                            break;
                        }
                    }

                    // Reached when the loop ran past every word, for example an end offset beyond
                    // the last word, or broke at the first word. The last examined word becomes
                    // the end when it is not before the start word, or, with no start word, when
                    // the loop got beyond the first entry.
                    if (oEnd == null && oMap != null)
                    {
                        if (oStart != null)
                        {
                            if (oMap.TextPos >= oStart.TextPos)
                            {
                                oEnd = oMap;
                                return;
                            }
                        }
                        else
                        {
                            if (prevIndex != 0)
                            {
                                oEnd = oMap;
                                return;
                            }
                        }
                    }
                }
               
                       
            }
            else
            {
                VRLog.Output(VRLog.LogType.Info, "TWDictationOperations", "PlayStop", "Time data missing");
            }
            
        }
        /// <summary>
        /// True when CurrentPosition lies in a comment's span, start included and end excluded.
        /// </summary>
        public bool IsInVerbalComment()
        {
            if (VerbalComments == null)
                return false;

            foreach (DssVerbalComment oComm in VerbalComments)
            {
                if ((oComm.StartTime <= CurrentPosition) && (oComm.EndTime > CurrentPosition))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// True when some verbal comment starts at or after CurrentPosition and ends before
        /// lngAudioStartPosition, meaning a whole comment lies between the two positions.
        /// </summary>
        public bool IsPlayVerbalComment(long lngAudioStartPosition)
        {
            if (VerbalComments == null)
                return false;

            foreach (DssVerbalComment oComm in VerbalComments)
            {
                if ((oComm.StartTime >= CurrentPosition) && (oComm.EndTime < lngAudioStartPosition))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Plays from a start word to the end of an end word. A null start means 0, and when
        /// IsTCWClicked is false the stored CurrentPosition replaces either. A null end plays to
        /// the full duration, already in player units, while word times in milliseconds are
        /// converted with MillSecToMediaTime.
        /// </summary>
        public void Play(AudioTextMap start, AudioTextMap end)
        {
            long lngPosition = 0;
            long lngStopPosition = 0;
            if (start != null)
                lngPosition = start.AudioStartPosition;

            if (IsTCWClicked == false)
                lngPosition = CurrentPosition;
            
            if (end == null)
                _oTCAudioControl.GetDuration(out lngStopPosition);
            else
            {
                lngStopPosition = end.AudioStartPosition + end.Duration;
                lngStopPosition = MillSecToMediaTime(lngStopPosition);
            }

            try
            {
                if (_oTCAudioControl == null)
                    throw new Exception("_oTCAudioControl variable is null");

                if (!_oTCAudioControl.Play(MillSecToMediaTime(lngPosition), lngStopPosition))
                    throw new Exception("Exception occurred while playing");

                OnPlaying();
            }
            catch (Exception oExp)
            {
                VRLog.Output(VRLog.LogType.Error, "TWDictationOperations", "Play", string.Empty, oExp);
            }
        }

        /// <summary>
        /// Example: 250 ms becomes 2,500,000; both branches give the same result for 0.
        /// </summary>
        long MillSecToMediaTime(long lPosition)
        {
            // Convert time from millseconds to multiple of 100 nanoseconds.
            if (lPosition != 0)
                lPosition = lPosition * 10000;
            else
                lPosition = 0;            
            return lPosition;
        }

        /// <summary>
        /// Returns false when there is no control or the query throws.
        /// </summary>
        public bool IsSeeking()
        {
            bool bResult = false;
            try
            {
                if (_oTCAudioControl == null)
                    throw new Exception("_oTCAudioControl is null");

                if (_oTCAudioControl.IsSeeking())
                    bResult = true;
                else
                    bResult = false;
            }
            catch (Exception oExp)
            {
                VRLog.Output(VRLog.LogType.Error, "TWDictationOperations", "IsSeeking", string.Empty, oExp);
            }
            return bResult;
        }

        /// <summary>
        /// Plays from wherever the player currently is, without a range, and raises OnPlaying on
        /// success.
        /// </summary>
        public void Play()
        {
            try
            {
                if (_oTCAudioControl == null)
                    throw new Exception("_oTCAudioControl variable is null");

                if (!_oTCAudioControl.Play())
                    throw new Exception("Exception occurred while playing");

                OnPlaying();
            }
            catch (Exception oExp)
            {
                VRLog.Output(VRLog.LogType.Error, "TWDictationOperations", "Play", string.Empty, oExp);
            }
        }
		
        /// <summary>
        /// Returns true and raises OnPaused only when the control accepts the pause; every failure
        /// is logged and returns false.
        /// </summary>
        public bool Pause()
        {
            try
            {
                if (_oTCAudioControl == null)
                    throw new Exception("_oTCAudioControl variable is null");

                if (!_oTCAudioControl.Pause())
                    throw new Exception("Exception occurred while pausing playback");

                OnPaused();
                return true;
            }
            catch (Exception oExp)
            {
                VRLog.Output(VRLog.LogType.Error, "TWDictationOperations", "Pause", string.Empty, oExp);
            }
            return false;
        }

        /// <summary>
        /// Stops playback and raises OnStopped with the last word of the map when time data exists;
        /// otherwise with whatever word was current.
        /// </summary>
        public void Stop()
        {
            try
            {
                if (_oTCAudioControl == null)
                    throw new Exception("_oTCAudioControl variable is null");

                if (!_oTCAudioControl.Stop())
                    throw new Exception("Exception occurred while performing stop operation");

                if(TimeDataExists)
                    ocurrentword = oAudioTextMapCollection.Last();
                OnStopped(ocurrentword);
            }
            catch (Exception oExp)
            {
                VRLog.Output(VRLog.LogType.Error, "TWDictationOperations", "Stop", string.Empty, oExp);
            }
        }

        /// <summary>
        /// Like Stop but through the control's StopWithSeek, and it also stores the new position,
        /// with auto backspace, in CurrentPosition.
        /// </summary>
        public void StopWithSeek()
        {
            try
            {
                if (_oTCAudioControl == null)
                    throw new Exception("_oTCAudioControl variable is null");

                if (!_oTCAudioControl.StopWithSeek())
                    throw new Exception("Exception occurred while performing stop operation");

                if (TimeDataExists)
                    ocurrentword = oAudioTextMapCollection.Last();
                OnStopped(ocurrentword);
                CurrentPosition = GetCurrentPosition();
            }
            catch (Exception oExp)
            {
                VRLog.Output(VRLog.LogType.Error, "TWDictationOperations", "Stop", string.Empty, oExp);
            }
        }

        /// <summary>
        /// Ends any active seek for a foot switch release and stores the resulting position;
        /// OnStopped is raised with null only when the player ends up stopped.
        /// </summary>
        public void StopSeekFromFootSwitch()
        {
            try
            {
                if (_oTCAudioControl == null)
                    throw new Exception("_oTCAudioControl is null");

                if (_oTCAudioControl.IsSeeking())
                {
                    if (!_oTCAudioControl.StopSeek())
                        throw new Exception("Exception occured while stop seeking");
                }

                // to reset the Play/Pause button
                if (_oTCAudioControl.GetCurrentState() == PlayerState.Stopped)
                    OnStopped(null);

                CurrentPosition = GetCurrentPosition();
            }
            catch (Exception oExp)
            {
                VRLog.Output(VRLog.LogType.Error, "TWDictationOperations", "StopSeek", string.Empty, oExp);
            }
        }

        /// <summary>
        /// Like StopSeekFromFootSwitch, and it also marks the last word as current when time data
        /// exists, without reporting it.
        /// </summary>
        public void StopWithSeekFromFootSwitch()
        {
            try
            {
                if (_oTCAudioControl == null)
                    throw new Exception("_oTCAudioControl variable is null");

                //To stop seeking when playback is being played
                if (_oTCAudioControl.IsSeeking())
                {
                    if (!_oTCAudioControl.StopSeek())
                        throw new Exception("Exception occurred while performing stop operation");
                }

                // to reset the Play/Pause button
                if (_oTCAudioControl.GetCurrentState() == PlayerState.Stopped)
                    OnStopped(null);

                if (TimeDataExists)
                    ocurrentword = oAudioTextMapCollection.Last();

                CurrentPosition = GetCurrentPosition();
            }
            catch (Exception oExp)
            {
                VRLog.Output(VRLog.LogType.Error, "TWDictationOperations", "Stop", string.Empty, oExp);
            }
        }

        /// <summary>
        /// Passes cleanup on to the audio control; a missing control is only logged.
        /// </summary>
        public void Clean()
        {
            try
            {
                if (_oTCAudioControl == null)
                    throw new Exception("_oTCAudioControl is null");
                _oTCAudioControl.Clean();
            }
            catch (Exception oExp)
            {
                VRLog.Output(VRLog.LogType.Error, "TWDictationOperations", "Clean", string.Empty, oExp);
            }
        }

        /// <summary>
        /// Plays a text selection with the same bound rules as PlayStop(start, end) but never
        /// pauses: when the player is already running nothing is restarted. OnPlaying is raised
        /// here whatever branch ran, in addition to any raise inside the inner Play call.
        /// </summary>
        public void Play(long lStartPosition, long lStopPosition)
        {
            try
            {
                if (_oTCAudioControl == null)
                    throw new Exception("_oTCAudioControl variable is null");

                PlayerState ps = _oTCAudioControl.GetCurrentState();

                if (ps == PlayerState.None)
                    throw new Exception("PlayerState is none");

                if (ps != PlayerState.Running)
                {
                    MapAudioPositionToText(oFileOperations.DocumentSavePath);

                    if (TimeDataExists)
                    {
                        AudioTextMap oStart = null;
                        AudioTextMap oEnd = null;

                        if (lStartPosition == lStopPosition)
                            lStopPosition = -1;

                        if (lStartPosition == 0)
                            lStartPosition = -1;

                        CalculateStartEndPositionsOfPlayer(out oStart, out oEnd, lStartPosition, lStopPosition);
                        // A bound that was requested but found no word makes the call skip
                        // playback, though OnPlaying below is still raised.
                        if ((oStart != null || lStartPosition == -1) && (lStopPosition == -1 || oEnd != null))
                            Play(oStart, oEnd);
                    }
                    else
                        Play();
                }

                OnPlaying();
            }
            catch (Exception oExp)
            {
                VRLog.Output(VRLog.LogType.Error, "TWDictationOperations", "Play", string.Empty, oExp);
            }
        }
    }
}
