// Stand-in for a DirectShow filter (quartz.dll and the filters the transcription window's players
// put in their graph, which do not exist here): its pins, its state and the graph it joined. The
// audio runs through the graph's clock (FilterGraph), not through the filters.
using System;
using System.Collections.Generic;
using DShowNet;

namespace DirectShow
{
    public abstract class BaseFilter : IBaseFilter
    {
        private readonly Guid clsid;
        private IReferenceClock clock;
        private int state;

        protected BaseFilter(Guid clsid, string name, bool hasInput, bool hasOutput)
        {
            this.clsid = clsid;
            Name = name;
            Pins = new List<FilterPin>();
            if (hasInput)
            {
                Pins.Add(new FilterPin(this, _PinDirection.PINDIR_INPUT, "In"));
            }
            if (hasOutput)
            {
                Pins.Add(new FilterPin(this, _PinDirection.PINDIR_OUTPUT, "Out"));
            }
        }

        public string Name { get; internal set; }

        internal List<FilterPin> Pins { get; private set; }

        /// <summary>The graph the filter was added to, or null.</summary>
        internal FilterGraph Graph { get; set; }

        public void GetClassID(out Guid pClassID)
        {
            pClassID = clsid;
        }

        public void Stop()
        {
            state = 0;
        }

        public void Pause()
        {
            state = 1;
        }

        public void Run(long tStart)
        {
            state = 2;
        }

        public void GetState(int dwMilliSecsTimeout, out int filtState)
        {
            filtState = state;
        }

        public void SetSyncSource(IReferenceClock pClock)
        {
            clock = pClock;
        }

        public void GetSyncSource(out IReferenceClock pClock)
        {
            pClock = clock;
        }

        public void EnumPins(out IEnumPins ppEnum)
        {
            ppEnum = new PinEnumerator(Pins);
        }
    }
}
