// Stand-in for the terminal-session audio sink (a DirectShow renderer of the product's installer
// that sends the audio to a remote desktop client, which does not exist here). It lists one
// playback device, keeps the device, speed and volume it is given and whether it plays; nothing is
// sent, the graph's clock moves.
using System;
using BririRa;

namespace DirectShow
{
    public class TSSink : BaseFilter, ITSSink
    {
        internal const string DeviceName = "Remote Audio";

        private long deviceId;
        private long volume;
        private float speed = 1.0f;

        internal TSSink()
            : base(new Guid("D14BA130-8EAC-4A53-8C10-9193105C0585"), "TS Sink", true, false)
        {
        }

        internal bool Playing { get; private set; }

        public void SetPlaybackSpeed(float fPlaybackSpeed)
        {
            speed = fPlaybackSpeed;
        }

        public void FlushBuffers()
        {
        }

        public void InitRemoteAudio()
        {
            Playing = false;
        }

        public void StartRemotePlayback()
        {
            Playing = true;
        }

        public void StopRemotePlayback()
        {
            Playing = false;
        }

        public void GetPlaybackDeviceList(out IDsSoundDeviceEnum ppDeviceList)
        {
            ppDeviceList = new SoundDeviceEnumerator(new[] { new SoundDevice(0, DeviceName) });
        }

        public void SetPlaybackDeviceID(int lID)
        {
            deviceId = lID;
        }

        public void SetPlaybackVolume(int lVolume)
        {
            volume = lVolume;
        }

        public void GetPlaybackVolume(ref int plVolume)
        {
            plVolume = (int)volume;
        }
    }
}
