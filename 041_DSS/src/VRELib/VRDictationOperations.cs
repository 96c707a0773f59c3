/*
 * Fills in the dictation transport overrides with empty bodies, so play, stop, home, end, rewind,
 * fast forward (with or without a range) and the volume commands do nothing here, and
 * PausePlayback always reports true. Record is a separate public method and is also empty.
 */
using VRMCommon;

namespace VRELib
{
    public class VRDictationOperations : DictationOperations
    {
        public override void PlayStop()
        {
        }

        public override void Home()
        {



        }

        public override void Rewind()
        {
        }

        public override bool PausePlayback()
        {

            return true;
        }

        public override void FastForward()
        {
            
        }

        public override void Rewind(long start, long end)
        {
        }

        public override void FastForward(long start, long end)
        {

        }

        public override void End()
        {

        }

        public override void VolumeUp()
        {
           
        }

        public override void VolumeDown()
        {
            
        }

        public void Record()
        {

        }
    }
}
