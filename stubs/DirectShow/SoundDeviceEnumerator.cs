// Stand-in for the device list of the terminal-session audio sink (a DirectShow renderer of the
// product's installer, which does not exist here).
using BririRa;

namespace DirectShow
{
    public class SoundDeviceEnumerator : IDsSoundDeviceEnum
    {
        private readonly SoundDevice[] devices;
        private int next;

        internal SoundDeviceEnumerator(SoundDevice[] devices)
        {
            this.devices = devices;
        }

        public void Reset()
        {
            next = 0;
        }

        public void Next(out IDsSoundDevice ppElem)
        {
            ppElem = (next < devices.Length) ? devices[next++] : null;
        }
    }
}
