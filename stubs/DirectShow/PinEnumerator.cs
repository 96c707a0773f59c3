// Stand-in for the pin enumerator of a DirectShow filter (quartz.dll, which does not exist here).
using System.Collections.Generic;
using DShowNet;

namespace DirectShow
{
    public class PinEnumerator : IEnumPins
    {
        private readonly List<FilterPin> pins;
        private int next;

        internal PinEnumerator(List<FilterPin> pins)
        {
            this.pins = pins;
        }

        public void Next(uint cPins, out IPin ppPins, out uint pcFetched)
        {
            if (cPins > 0 && next < pins.Count)
            {
                ppPins = pins[next++];
                pcFetched = 1;
            }
            else
            {
                ppPins = null;
                pcFetched = 0;
            }
        }
    }
}
