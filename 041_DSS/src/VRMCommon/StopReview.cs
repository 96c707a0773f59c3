using BririRa;

namespace VRMCommon
{
    /// <summary>
    /// Ends the review started by the foot switch's rewind pedal when the pedal is released.
    /// </summary>
    public class StopReview : HotKeyAction
    {
        private TWDictationOperations oDictationOperations;

        public StopReview(TWDictationOperations dictationOperations)
        {
            oDictationOperations = dictationOperations;
        }

        public override void Process()
        {
            oDictationOperations.StopSeekFromFootSwitch();
        }
    }
}
