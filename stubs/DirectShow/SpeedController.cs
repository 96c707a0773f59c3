// Stand-in for the vendor's playback speed filter (a DirectShow filter of the product's installer,
// which does not exist here). Its rate stretches the audio: the graph plays 1 / rate times as fast.
using System;
using BririRa;

namespace DirectShow
{
    public class SpeedController : BaseFilter, ISpeedControllerProp
    {
        private double rate = 1.0;

        internal SpeedController()
            : base(new Guid("86464663-739A-48CE-94E7-BE316BB1935B"), "Speed Controller", true, true)
        {
        }

        /// <summary>How many times as fast as recorded the audio plays.</summary>
        internal double PlaybackSpeed
        {
            get { return 1.0 / rate; }
        }

        public int get_Rate(ref double pdRate)
        {
            pdRate = rate;
            return 0;
        }

        public int put_Rate(double xdRate)
        {
            if (xdRate <= 0)
            {
                return unchecked((int)0x80070057);
            }
            FilterGraph graph = Graph;
            if (graph != null)
            {
                graph.ChangeSpeed(() => rate = xdRate);
            }
            else
            {
                rate = xdRate;
            }
            return 0;
        }
    }
}
