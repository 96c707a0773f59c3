/*
 * Tracks a playback position from the system reference clock instead of from the stream. The
 * position is a seek offset plus the clock time elapsed since the last rate or position change,
 * divided by the current rate. set_rate folds the elapsed segment into the offset before switching
 * rates, and set_position resets both the offset and the start of the segment. The clock is
 * obtained in the constructor and released by Dispose, and each method logs exceptions rather than
 * throwing them.
 */
using System;
using DShowNet;
using System.Runtime.InteropServices;
using DSS.GUIControlLib;

// T.S. Scrubbing helper.
// Tracks the playback position with the system reference clock, for streams
// which do not support slow motion.
//
namespace MediaScrub
{
    public class TSScrubbingHelper : IDisposable
    {
        IReferenceClock refClock_;	// The reference clock 
        double rate_;				// The current rate
        long timeAtChange_;			// The time when the rate last changed
        long seekOffset_;			// To track the seek position

        public TSScrubbingHelper()
        {
            rate_ = 1.0;
            // With timeAtChange_ at 0, elapsed time counts from clock time 0 until set_position or
            // a rate change resets it.
            timeAtChange_ = 0;
            seekOffset_ = 0;
            refClock_ = GetReferenceClock();
        }

        public void Dispose()
        {
            try {

                if (refClock_ != null)
                {
                    DirectShow.DirectShowClasses.Release(refClock_);
                }

            }
            catch(Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "TSScrubbingHelper", "Dispose", "", ex);
            }
        }

        /// <summary>
        /// Returns the cached clock, creating the system clock only when none exists yet; if
        /// creation fails, the error is logged and null is returned.
        /// </summary>
        public IReferenceClock GetReferenceClock()
        {
            try {

                Guid CLSID_SystemClock = new Guid(0xe436ebb1, 0x524f, 0x11ce, 0x9f, 0x53, 0x00, 0x20, 0xaf, 0x0b, 0xa7, 0x70);

                if (refClock_ == null)
                {
                    refClock_ = (IReferenceClock)DirectShow.DirectShowClasses.CreateInstance(CLSID_SystemClock);
                }

            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "TSScrubbingHelper", "GetReferenceClock", "", ex);
            }

            return refClock_;
        }

        public bool rate_changed(double rate)
        {
            try
            {
                // The 1e-6 tolerance treats 1.0 and 1.0000005 as the same rate.
                return Math.Abs(rate - rate_) > 0.000001;
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "TSScrubbingHelper", "rate_changed", "", ex);
            }

            return false;
        }

        public double set_rate(double rate)
        {
            try
            {
                if (rate_changed(rate))
                {
                    long currTime;
                    refClock_.GetTime(out currTime);
                    long currSegment = currTime - timeAtChange_;
                    // The finished segment is scaled by the old rate: 4000 ticks at rate 2.0 add
                    // 2000 to the offset.
                    seekOffset_ += (long)(currSegment * (1.0 / rate_));
                    timeAtChange_ = currTime;
                }
                // rate_ is overwritten even when the change falls inside the tolerance, and in
                // that case no segment is folded into the offset.
                rate_ = rate;

            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "TSScrubbingHelper", "set_rate", "", ex);
            }

            return rate;
        }

        public long set_position(long position)
        {
            try
            {
                // Restarting the segment now means the next get_position reports position plus the
                // time elapsed from this call.
                refClock_.GetTime(out timeAtChange_);
                seekOffset_ = position;

            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "TSScrubbingHelper", "set_position", "", ex);
            }

            return position;
        }

        public long get_position(long default_value)
        {
            try
            {
                long currTime;
                refClock_.GetTime(out currTime);
                // Elapsed clock time is divided by the signed rate, so 4000 ticks at rate 2.0
                // give 2000 past the offset; on failure 0 is returned, not default_value.
                return (long)((currTime - timeAtChange_) * (1.0 / rate_)) + seekOffset_;
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "TSScrubbingHelper", "get_position", "", ex);
            }

            return 0;
        }
  
    }
    
}
