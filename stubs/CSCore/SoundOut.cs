// Stand-in for CSCore's sound output (WASAPI and DirectSound playback; no sound devices exist
// here): playing takes the source's audio in real time, at its format, to no device, until it is
// stopped or the source ends.
using System;
using System.Diagnostics;
using System.Threading;
using CSCore.CoreAudioAPI;

namespace CSCore.SoundOut
{
    public enum PlaybackState
    {
        Stopped = 0,
        Playing = 1,
        Paused = 2,
    }

    public interface ISoundOut : IDisposable
    {
        PlaybackState PlaybackState { get; }

        void Initialize(IWaveSource source);

        void Play();

        void Stop();
    }

    public class WasapiOut : ISoundOut
    {
        public static bool IsSupportedOnCurrentPlatform
        {
            // This stub always returns true, whereas CSCore checks the Windows version and gives
            // false before Vista.
            get { return true; }
        }

        private IWaveSource source;
        private Thread thread;
        private volatile bool stopping;

        /// <summary>
        /// Render never reads Device, so this stub plays to no endpoint whether or not one is set;
        /// CSCore plays to this device, or to the default one when none is set.
        /// </summary>
        public MMDevice Device { get; set; }

        public PlaybackState PlaybackState { get; private set; }

        public void Initialize(IWaveSource source)
        {
            // A null source is stored here without a check, and only Play throws, with an
            // InvalidOperationException; CSCore's Initialize throws ArgumentNullException.
            this.source = source;
        }

        public void Play()
        {
            if (this.source == null)
            {
                throw new InvalidOperationException("Not initialized.");
            }
            if (this.PlaybackState == PlaybackState.Playing)
            {
                return;
            }
            this.stopping = false;
            this.PlaybackState = PlaybackState.Playing;
            this.thread = new Thread(this.Render) { IsBackground = true, Name = "WasapiOut" };
            this.thread.Start();
        }

        private void Render()
        {
            var clock = Stopwatch.StartNew();
            long played = 0;
            var buffer = new byte[this.source.WaveFormat.BytesPerSecond / 10];
            while (!this.stopping)
            {
                Thread.Sleep(50);
                long due = this.source.WaveFormat.MillisecondsToBytes(clock.Elapsed.TotalMilliseconds);
                while (played < due)
                {
                    int read = this.source.Read(buffer, 0, (int)Math.Min(buffer.Length, due - played));
                    if (read <= 0)
                    {
                        this.stopping = true;
                        break;
                    }
                    played += read;
                }
            }
            this.PlaybackState = PlaybackState.Stopped;
        }

        public void Stop()
        {
            this.stopping = true;
            Thread render = this.thread;
            if (render != null && render != Thread.CurrentThread)
            {
                render.Join();
            }
            this.thread = null;
        }

        public void Dispose()
        {
            this.Stop();
        }
    }

    /// <summary>Playback to the default output device, as WasapiOut does it.</summary>
    public class DirectSoundOut : WasapiOut
    {
    }
}
