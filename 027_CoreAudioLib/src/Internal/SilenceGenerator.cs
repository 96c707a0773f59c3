/*
 * Supplies endless silence as a wave source: each Read zeroes the requested range and reports all
 * of it as read, in a fixed 44100 Hz, 16-bit, two-channel format, with Length and Position at -1
 * and no seeking.
 */
using System;
using CSCore;

namespace CoreAudioLib.Internal
{
    public class SilenceGenerator : IWaveSource
    {
        private readonly WaveFormat _waveFormat = new WaveFormat(44100, 16, 2);
        public int Read(byte[] buffer, int offset, int count)
        {
            Array.Clear(buffer, offset, count);
            return count;
        }

        public WaveFormat WaveFormat
        {
            get { return _waveFormat; }
        }

        public long Position
        {
            get { return -1; }
            set { throw new InvalidOperationException(); }
        }

        public long Length
        {
            get { return -1; }
        }

        public void Dispose()
        {
        }

        public bool CanSeek
        {
            get { return false; }
        }
    }
}
