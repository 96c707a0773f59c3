using BririRa;

namespace VRMCommon
{
    /// <summary>
    /// Ends the cue started by the foot switch's fast forward pedal when the pedal is released.
    /// </summary>
    public class StopCue : HotKeyAction
    {
        private TWDictationOperations oDictationOperations;

        public StopCue(TWDictationOperations dictationOperations)
        {
            oDictationOperations = dictationOperations;
        }

        public override void Process()
        {
            oDictationOperations.StopSeekFromFootSwitch();
        }
    }
}
