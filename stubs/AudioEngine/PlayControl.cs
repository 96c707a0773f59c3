// Stand-in for the audio engine's playback control (AudioProc.dll, a sound device and codec library
// that can't be had here). It plays an opened file to no device: the position moves in real time
// at the playback speed (at the seek speed when winding, backwards for rewind and review) and play
// stops at the end (winding back, at the start), reported to the notification callback. Opening
// without waiting reads the file on a thread and reports its end. Notifications are posted to the
// synchronization context of the thread that set the callback (a window's thread: through a window
// of that thread, since Mono's WinForms context posts to the first window thread of the process),
// else raised on the engine's thread. Volume, mute, speaker and the sound filters are kept but
// change nothing, since nothing is heard; the level meters read silence.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Timer = System.Threading.Timer;
using DSS.PlayerLib;

namespace AudioProc
{
    internal class PlayControl : IPlayControl, IDisposable
    {
        protected readonly object sync = new object();

        protected AudioFile file;

        private IPlayNotificationCB callback;
        private SynchronizationContext context;

        /// <summary>A window of each window thread that sets a callback, which its notifications are posted to.</summary>
        [ThreadStatic]
        private static Control threadWindow;
        private Control window;

        private ApOpenState openState = ApOpenState.NotOpen;
        private readonly ManualResetEvent openEnded = new ManualResetEvent(false);

        protected PlayState state = PlayState.Stop;

        /// <summary>The position (ms) when the clock last started, and how many ms of audio pass per ms while it runs.</summary>
        protected double position;
        protected readonly Stopwatch clock = new Stopwatch();
        private double rate;

        private double speed = 1.0;
        private double seekSpeed = 1.0;
        private Timer endWatch;

        /// <summary>The controls whose position moves, held as a sound device holds what it plays.</summary>
        private static readonly HashSet<PlayControl> held = new HashSet<PlayControl>();

        private string speaker;
        private int volume = 100;
        private bool mute;

        public int SetNotification(IPlayNotificationCB callback)
        {
            this.callback = callback;
            this.context = SynchronizationContext.Current;
            if (this.context is WindowsFormsSynchronizationContext)
            {
                if (threadWindow == null)
                {
                    threadWindow = new Control();
                    threadWindow.CreateControl();
                }
                this.window = threadWindow;
            }
            return 0;
        }

        protected void Notify(Action<IPlayNotificationCB> call)
        {
            IPlayNotificationCB target = this.callback;
            if (target == null)
            {
                return;
            }
            if (this.window != null)
            {
                this.window.BeginInvoke(new MethodInvoker(() => call(target)));
            }
            else if (this.context != null)
            {
                this.context.Post(_ => call(target), null);
            }
            else
            {
                call(target);
            }
        }

        public int OpenFile(string path, string password, bool sync)
        {
            lock (this.sync)
            {
                if (this.openState != ApOpenState.NotOpen)
                {
                    return AudioEngine.Result(APErrorCode.AP_E_FILE_OPEN);
                }
                this.openState = ApOpenState.Opening;
            }
            if (sync)
            {
                return this.Load(path, password);
            }
            Thread reader = new Thread(() =>
            {
                this.Load(path, password);
                this.Notify(target => { target.OnProgress(1, 100); target.OnOpenProcessEnded(); });
            });
            reader.IsBackground = true;
            reader.Start();
            return 0;
        }

        private int Load(string path, string password)
        {
            AudioFile loaded;
            bool encrypted;
            int result = AudioFile.Load(path, password, out loaded, out encrypted);
            lock (this.sync)
            {
                if (this.openState == ApOpenState.Opening)
                {
                    this.file = loaded;
                    this.openState = loaded != null ? ApOpenState.Opend : encrypted && result >= 0 ? ApOpenState.Encrypt : ApOpenState.NotOpen;
                }
            }
            this.openEnded.Set();
            return result;
        }

        /// <summary>Opened on a new file rather than read from one (the recording control's CreateNew).</summary>
        protected void Opened(AudioFile created)
        {
            lock (this.sync)
            {
                this.file = created;
                this.openState = ApOpenState.Opend;
            }
            this.openEnded.Set();
        }

        /// <summary>Waits for an open to end (whatever its outcome: GetOpenState tells it).</summary>
        public int WaitOpen(int timeout)
        {
            if (this.openState == ApOpenState.NotOpen)
            {
                return AudioEngine.Result(APErrorCode.AP_E_FILE_NOT_OPEN);
            }
            return this.openEnded.WaitOne(timeout) ? 0 : AudioEngine.Result(APErrorCode.AP_E_TIMEOUT);
        }

        public int Cancel()
        {
            lock (this.sync)
            {
                if (this.openState == ApOpenState.Opening)
                {
                    this.openState = ApOpenState.NotOpen;
                }
            }
            return 0;
        }

        public int GetOpenState(out ApOpenState state)
        {
            state = this.openState;
            return 0;
        }

        public int GetAudioFormat(out AUDIOFORMAT format)
        {
            format = this.file != null ? this.file.Format : new AUDIOFORMAT();
            return this.file != null ? 0 : AudioEngine.Result(APErrorCode.AP_E_FILE_NOT_OPEN);
        }

        /// <summary>The length (ms): the file's, and while recording the recording's too.</summary>
        public virtual int GetDuration(out uint duration)
        {
            lock (this.sync)
            {
                duration = this.file != null ? this.file.Duration : 0u;
            }
            return this.file != null ? 0 : AudioEngine.Result(APErrorCode.AP_E_FILE_NOT_OPEN);
        }

        public virtual int GetPosition(out uint position)
        {
            lock (this.sync)
            {
                position = (uint)this.Now();
            }
            return 0;
        }

        /// <summary>The position now: where the clock started plus the audio passed since, within the file.</summary>
        protected double Now()
        {
            double now = this.position;
            if (this.clock.IsRunning)
            {
                now += this.clock.Elapsed.TotalMilliseconds * this.rate;
            }
            uint duration = this.file != null ? this.file.Duration : 0u;
            return Math.Max(0, Math.Min(now, duration));
        }

        public int SetPosition(uint position)
        {
            lock (this.sync)
            {
                if (this.file == null || position > this.file.Duration || this.state == PlayState.Rec)
                {
                    return AudioEngine.Result(APErrorCode.E_INVALIDARG);
                }
                this.position = position;
                if (this.clock.IsRunning)
                {
                    this.clock.Restart();
                }
            }
            return 0;
        }

        public int GetState(out IPlayState state)
        {
            state = new PlayStateValue(this.state);
            return 0;
        }

        public int Play()
        {
            return this.Move(PlayState.Play, this.speed);
        }

        public int Cue()
        {
            return this.Move(PlayState.Cue, this.seekSpeed);
        }

        public int FastForward()
        {
            return this.Move(PlayState.FastForward, this.seekSpeed);
        }

        public int Review()
        {
            return this.Move(PlayState.Review, -this.seekSpeed);
        }

        public int Rewind()
        {
            return this.Move(PlayState.Rewind, -this.seekSpeed);
        }

        /// <summary>Starts the position moving at a rate from where it is.</summary>
        private int Move(PlayState moving, double movingRate)
        {
            lock (this.sync)
            {
                if (this.file == null)
                {
                    return AudioEngine.Result(APErrorCode.AP_E_FILE_NOT_OPEN);
                }
                if (this.state == PlayState.Rec)
                {
                    return AudioEngine.Result(APErrorCode.AP_E_PROCESSING);
                }
                this.position = this.Now();
                this.state = moving;
                this.rate = movingRate;
                this.clock.Restart();
                if (this.endWatch == null)
                {
                    this.endWatch = new Timer(_ => this.WatchEnd(), null, 20, 20);
                }
                lock (held)
                {
                    held.Add(this);
                }
            }
            return 0;
        }

        /// <summary>Stops play at the end of the file, winding back at its start, and tells the callback.</summary>
        private void WatchEnd()
        {
            lock (this.sync)
            {
                if (!this.clock.IsRunning || this.state == PlayState.Rec)
                {
                    return;
                }
                double now = this.Now();
                if ((this.rate > 0 && now < this.file.Duration) || (this.rate < 0 && now > 0))
                {
                    return;
                }
                this.Halt(PlayState.Stop);
            }
            this.Notify(target => target.OnPlayStoped());
        }

        /// <summary>Freezes the position where it is.</summary>
        protected void Halt(PlayState halted)
        {
            this.position = this.Now();
            this.clock.Reset();
            this.state = halted;
            if (this.endWatch != null)
            {
                this.endWatch.Dispose();
                this.endWatch = null;
            }
            lock (held)
            {
                held.Remove(this);
            }
        }

        public virtual int Stop()
        {
            lock (this.sync)
            {
                this.Halt(PlayState.Stop);
            }
            return 0;
        }

        public int Pause()
        {
            lock (this.sync)
            {
                if (this.state != PlayState.Play && this.state != PlayState.Cue && this.state != PlayState.Review)
                {
                    return AudioEngine.Result(APErrorCode.E_ACCESSDENIED);
                }
                this.Halt(PlayState.Pause);
            }
            return 0;
        }

        public int SetSeekSpeed(double speed)
        {
            return this.SetRate(ref this.seekSpeed, speed, true);
        }

        public int SetSpeedControlValue(double value)
        {
            return this.SetRate(ref this.speed, value, false);
        }

        /// <summary>A new play or seek speed, taking effect at once when the position moves at it.</summary>
        private int SetRate(ref double field, double value, bool seeking)
        {
            if (value <= 0)
            {
                return AudioEngine.Result(APErrorCode.E_INVALIDARG);
            }
            lock (this.sync)
            {
                field = value;
                if (this.clock.IsRunning && seeking == (this.state != PlayState.Play))
                {
                    this.position = this.Now();
                    this.rate = this.rate < 0 ? -value : value;
                    this.clock.Restart();
                }
            }
            return 0;
        }

        public int GetSpeakerDevice(out string deviceName)
        {
            deviceName = this.speaker;
            return 0;
        }

        public int SetSpeakerDevice(string deviceName)
        {
            this.speaker = deviceName;
            return 0;
        }

        public int GetVolume(out int volume)
        {
            volume = this.volume;
            return 0;
        }

        public int SetVolume(int volume)
        {
            if (volume < 0 || volume > 100)
            {
                return AudioEngine.Result(APErrorCode.E_INVALIDARG);
            }
            this.volume = volume;
            return 0;
        }

        public int GetMute(out bool mute)
        {
            mute = this.mute;
            return 0;
        }

        public int SetMute(bool mute)
        {
            this.mute = mute;
            return 0;
        }

        public int SetToneControlValue(int value, int range)
        {
            return Math.Abs(value) <= range ? 0 : AudioEngine.Result(APErrorCode.E_INVALIDARG);
        }

        public int SetNoiseCancelValue(int value)
        {
            return 0;
        }

        public int SetChannelSeparatorValue(int value)
        {
            return 0;
        }

        public int GetPeakLevel(out int left, out int right)
        {
            left = 0;
            right = 0;
            return 0;
        }

        public virtual void Dispose()
        {
            lock (this.sync)
            {
                this.Halt(PlayState.Stop);
                this.callback = null;
                this.file = null;
                this.openState = ApOpenState.NotOpen;
            }
        }

        private class PlayStateValue : IPlayState
        {
            private readonly PlayState value;

            internal PlayStateValue(PlayState value)
            {
                this.value = value;
            }

            public PlayState GetState()
            {
                return this.value;
            }
        }
    }
}
