// Stand-in for the moniker list of DirectShow's system device enumerator (devenum.dll, which does
// not exist here).
using System.Collections.Generic;
using DShowNet;

namespace DirectShow
{
    public class DeviceMonikerEnumerator : IEnumMoniker
    {
        private readonly List<DeviceMoniker> devices;
        private int next;

        internal DeviceMonikerEnumerator(List<DeviceMoniker> devices)
        {
            this.devices = devices;
        }

        public void RemoteNext(uint celt, out IMoniker rgelt, out uint pceltFetched)
        {
            if (celt > 0 && next < devices.Count)
            {
                rgelt = devices[next++];
                pceltFetched = 1;
            }
            else
            {
                rgelt = null;
                pceltFetched = 0;
            }
        }
    }
}
