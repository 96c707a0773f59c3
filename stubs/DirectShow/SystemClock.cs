// Stand-in for DirectShow's system reference clock (quartz.dll, which does not exist here): the
// time since it was made, in 100-nanosecond units.
using System.Diagnostics;
using DShowNet;

namespace DirectShow
{
    public class SystemClock : IReferenceClock
    {
        private readonly Stopwatch clock = Stopwatch.StartNew();

        public void GetTime(out long pTime)
        {
            pTime = (long)(clock.ElapsedTicks * (10000000.0 / Stopwatch.Frequency));
        }
    }
}
