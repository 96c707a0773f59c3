namespace BririRa
{
    /// <summary>
    /// The audio player of the transcription window (TCComponentFactory makes one per process):
    /// plays a dictation's file with its speed, tone and volume, moves the position, and winds
    /// (rewind, fast forward) or seeks with sound (review, cue). Positions are media times (100 ns);
    /// the position events give milliseconds.
    /// </summary>
    public abstract class TCAudioControl
    {
        /// <summary>
        /// Raised when playing reaches the end of the file (or the stop position).
        /// </summary>
        public abstract event EndOfTheStream OnEndOfTheStream;

        /// <summary>
        /// Raised while the position moves.
        /// </summary>
        public abstract event PositionChanged OnPositionChanged;

        /// <summary>
        /// Raised when playing resumes after a seek.
        /// </summary>
        public abstract event Playing OnPlaying;

        public abstract event UpdatePositionStop OnUpdatePositionStop;

        public abstract event SeekStop OnSeekStop;

        public abstract event ReachedAudioStart OnReachedAudioStart;

        public abstract bool IsAudioStartPosition { get; set; }

        public abstract bool InitilizeObjects(string sFileName, string sOutputDeviceNme);

        public abstract bool RenderFile(string sFilePath);

        public abstract bool RenderFile(string sFilePath, string sOutputDeviceNme);

        public abstract void Clean();

        public abstract bool Play();

        public abstract bool Play(long lStartPosition, long lStopPosition);

        public abstract bool Pause();

        public abstract bool Stop();

        public abstract bool StopWithSeek();

        public abstract PlayerState GetCurrentState();

        public abstract SeekState GetCurrentSeekState();

        public abstract bool Home();

        public abstract bool End();

        public abstract bool SetPositions(long lCurrentPosition, uint nCurrentFlag, long lStopPosition, uint nStopFlag);

        public abstract bool GetPositions(out long lCurrentPosition, out long lStopPosition);

        public abstract bool GetCurrentPosition(out long lCurrentPosition);

        public abstract bool GetDuration(out long lDuration);

        public abstract bool SetVolume(int nValue);

        public abstract bool GetVolume(out int nValue);

        public abstract bool SetSpeed(double dValue);

        public abstract bool SetSpeedControllerPropImp(object oValue);

        public abstract bool GetSpeed(out double dValue);

        public abstract double GetSpeedControllerPropImp();

        public abstract bool SetTone(long lLevel, long lRange);

        public abstract void StartSeek(SeekState oSeekState, bool bReviewFromMenu = false);

        public abstract bool StopSeek();

        public abstract bool IsSeeking();

        /// <summary>
        /// Takes the player's pending event (the message handler calls it when the player's graph
        /// posts one) and answers the end of the stream.
        /// </summary>
        public abstract bool IsEndOfTheStream();

        /// <summary>
        /// The keys that wind while they are held.
        /// </summary>
        public abstract void SetKeys(System.Windows.Forms.Keys keys);
    }
}
