using BririRa;

namespace VRMCommon
{
    /// <summary>
    /// Reviews (plays backwards with sound) from the start position towards the end position, as
    /// Cue does forwards.
    /// </summary>
    public class Review : HotKeyAction
    {
        private long StartPosition;
        private long EndPosition;

        public Review(long lngStartPosition, long lngEndPosition)
        {
            StartPosition = lngStartPosition;
            EndPosition = lngEndPosition;
        }

        public override void Process()
        {
            // Review acts on the current seek and play states: rewind or review does nothing, cue
            // or running reviews, and fast forward stops the seek before moving back.
            var eSeek = (DictationOperation as TWDictationOperations).GetCurrentSeekState();
            var ePlay = (DictationOperation as TWDictationOperations).GetCurrentState();
            if (eSeek == SeekState.Rewind || eSeek == SeekState.Review)
            {
                return;
            }

            if (eSeek == SeekState.Cue || ePlay == PlayerState.Running)
            {
                (DictationOperation as TWDictationOperations).Review(StartPosition, EndPosition);
            }
            else if (eSeek == SeekState.Forward)
            {
                (DictationOperation as TWDictationOperations).StopWithSeek();
                (DictationOperation as TWDictationOperations).Rewind(StartPosition, EndPosition);
            }
            else if (ePlay == PlayerState.None || ePlay == PlayerState.Stopped || ePlay == PlayerState.Paused)
            {
                (DictationOperation as TWDictationOperations).Rewind(StartPosition, EndPosition);
            }
        }
    }
}
