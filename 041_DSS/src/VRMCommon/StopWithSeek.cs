using BririRa;

namespace VRMCommon
{
    /// <summary>
    /// Ends a seek under way when the foot switch's play pedal is released.
    /// </summary>
    public class StopWithSeek : HotKeyAction
    {
        private TWDictationOperations oDictationOperations;

        public StopWithSeek(TWDictationOperations dictationOperations)
        {
            oDictationOperations = dictationOperations;
        }

        public override void Process()
        {
            oDictationOperations.StopWithSeekFromFootSwitch();
        }
    }
}
