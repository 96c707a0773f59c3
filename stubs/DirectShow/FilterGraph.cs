// Stand-in for DirectShow's filter graph manager (quartz.dll, Windows' media streaming framework,
// which does not exist here). It plays the audio of its source file to no device. The length is
// the file's, read as the audio engine stand-in reads it (stubs/AudioEngine: the DSS layout of the
// DssOperator stand-in and PCM WAV). While it runs the position moves in real time, as many times
// as fast as the speed filter in the graph says, up to the stop position, where it stays: then
// EC_COMPLETE is queued and posted to the notify window (through Mono's WinForms, which makes the
// windows here, as PostMessage would). The volume is kept; nothing is heard.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using DShowNet;
using QuartzTypeLib;
using Timer = System.Threading.Timer;

namespace DirectShow
{
    public class FilterGraph : IGraphBuilder, IMediaControl, IMediaSeeking, IMediaEventEx, IBasicAudio
    {
        private const int EC_COMPLETE = 0x01;
        private const int E_ABORT = unchecked((int)0x80004004);
        private const int VFW_E_NOT_CONNECTED = unchecked((int)0x80040209);
        private const int VFW_E_UNSUPPORTED_STREAM = unchecked((int)0x80040265);
        private const int State_Stopped = 0;
        private const int State_Running = 2;

        /// <summary>Seek absolute, forwards, backwards; current position, stop position and duration (no segments).</summary>
        private const uint Capabilities = 0x01 | 0x02 | 0x04 | 0x08 | 0x10 | 0x20;

        private readonly object sync = new object();
        private readonly List<BaseFilter> filters = new List<BaseFilter>();
        private readonly Queue<int> events = new Queue<int>();
        private readonly Stopwatch clock = new Stopwatch();
        private Timer endWatch;
        private int state = State_Stopped;
        private bool hasMedia;
        private long duration;
        private long start;
        private long stop;
        private double speed = 1.0;
        private IntPtr notifyWindow;
        private int notifyMessage;
        private int notifyInstance;

        /// <summary>
        /// Any value is kept, with no check against DirectShow's range of -10000 to 0 (hundredths
        /// of a decibel) and no renderer needed, and nothing is heard either way.
        /// </summary>
        public int Volume { get; set; }

        #region IGraphBuilder

        public void AddFilter(IBaseFilter pFilter, string pName)
        {
            BaseFilter filter = (BaseFilter)pFilter;
            lock (sync)
            {
                filter.Graph = this;
                if (!string.IsNullOrEmpty(pName))
                {
                    filter.Name = pName;
                }
                if (!filters.Contains(filter))
                {
                    filters.Add(filter);
                }
                speed = CurrentSpeed();
            }
        }

        /// <summary>
        /// Only joins an output pin directly to a free input pin, whereas DirectShow's Connect also
        /// tries inserting intermediate filters when the pins' media types don't match.
        /// </summary>
        public void Connect(IPin ppinOut, IPin ppinIn)
        {
            FilterPin output = (FilterPin)ppinOut;
            FilterPin input = (FilterPin)ppinIn;
            if (output.Direction != _PinDirection.PINDIR_OUTPUT || input.Direction != _PinDirection.PINDIR_INPUT
                || output.ConnectedTo != null || input.ConnectedTo != null)
            {
                throw new COMException("The pins can't be connected", VFW_E_NOT_CONNECTED);
            }
            output.ConnectedTo = input;
            input.ConnectedTo = output;
        }

        /// <summary>
        /// Always adds a new renderer and connects straight to it, without the decoders that
        /// DirectShow's intelligent connect would insert.
        /// </summary>
        public void Render(IPin ppinOut)
        {
            AudioRenderer renderer = new AudioRenderer(DirectShowClasses.DirectSoundRenderer, null);
            AddFilter(renderer, null);
            Connect(ppinOut, renderer.Pins[0]);
        }

        public void AddSourceFilter(string lpcwstrFileName, string lpcwstrFilterName, out IBaseFilter ppFilter)
        {
            long length = Load(lpcwstrFileName);
            AsyncReader source = new AsyncReader(lpcwstrFileName);
            AddFilter(source, lpcwstrFilterName);
            lock (sync)
            {
                SetMedia(length);
            }
            ppFilter = source;
        }

        #endregion

        #region IMediaControl

        public void Run()
        {
            lock (sync)
            {
                start = Position();
                clock.Restart();
                state = State_Running;
                ArmEnd();
            }
        }

        public void Pause()
        {
            Halt(1);
        }

        public void Stop()
        {
            Halt(State_Stopped);
        }

        /// <summary>
        /// msTimeout is ignored because every state change here takes effect at once, so the
        /// intermediate state DirectShow can report during a transition never arises.
        /// </summary>
        public void GetState(int msTimeout, out int pfs)
        {
            lock (sync)
            {
                pfs = state;
            }
        }

        public void RenderFile(string strFilename)
        {
            IBaseFilter source;
            AddSourceFilter(strFilename, null, out source);
            IEnumPins pins;
            source.EnumPins(out pins);
            IPin output;
            uint fetched;
            pins.Next(1, out output, out fetched);
            Render(output);
        }

        #endregion

        #region IMediaSeeking

        public void GetCapabilities(out uint pCapabilities)
        {
            pCapabilities = Capabilities;
        }

        public void GetDuration(out long pDuration)
        {
            lock (sync)
            {
                pDuration = duration;
            }
        }

        public void GetCurrentPosition(out long pCurrent)
        {
            lock (sync)
            {
                pCurrent = Position();
            }
        }

        /// <summary>
        /// Flags: 0 leaves the position, 1 sets it, 2 moves it by the value; positions are held
        /// within the file.
        /// </summary>
        public void SetPositions(ref long pCurrent, uint dwCurrentFlags, ref long pStop, uint dwStopFlags)
        {
            lock (sync)
            {
                long current = Position();
                // Only the positioning bits are read, so the incremental value 3, which in
                // DirectShow sets the stop relative to the new current position, changes nothing
                // here, and AM_SEEKING_ReturnTime writes nothing back through the ref arguments.
                if ((dwCurrentFlags & 3) == 1)
                {
                    current = pCurrent;
                }
                else if ((dwCurrentFlags & 3) == 2)
                {
                    current += pCurrent;
                }
                if ((dwStopFlags & 3) == 1)
                {
                    stop = pStop;
                }
                else if ((dwStopFlags & 3) == 2)
                {
                    stop += pStop;
                }
                stop = Math.Max(0, Math.Min(stop, duration));
                start = Math.Max(0, Math.Min(current, duration));
                if (state == State_Running)
                {
                    clock.Restart();
                }
                ArmEnd();
            }
        }

        public void GetPositions(out long pCurrent, out long pStop)
        {
            lock (sync)
            {
                pCurrent = Position();
                pStop = stop;
            }
        }

        #endregion

        #region IMediaEventEx

        /// <summary>
        /// The next event; when none comes within the time out, E_ABORT.
        /// </summary>
        public void GetEvent(out int lEventCode, out int lParam1, out int lParam2, int msTimeout)
        {
            lock (sync)
            {
                if (events.Count == 0 && msTimeout != 0)
                {
                    Monitor.Wait(sync, msTimeout < 0 ? Timeout.Infinite : msTimeout);
                }
                if (events.Count == 0)
                {
                    throw new COMException("No event", E_ABORT);
                }
                lEventCode = events.Dequeue();
                lParam1 = 0;
                lParam2 = 0;
            }
        }

        /// <summary>
        /// Empty, since every event here carries both parameters as 0, whereas in DirectShow this
        /// frees memory that an event's parameters may hold.
        /// </summary>
        public void FreeEventParams(int lEvCode, int lParam1, int lParam2)
        {
        }

        public void SetNotifyWindow(int hwnd, int lMsg, int lInstanceData)
        {
            lock (sync)
            {
                notifyWindow = (IntPtr)hwnd;
                notifyMessage = lMsg;
                notifyInstance = lInstanceData;
            }
        }

        #endregion

        /// <summary>
        /// Changes the speed filter's rate, the position so far kept.
        /// </summary>
        internal void ChangeSpeed(Action setRate)
        {
            lock (sync)
            {
                start = Position();
                if (state == State_Running)
                {
                    clock.Restart();
                }
                setRate();
                speed = CurrentSpeed();
                ArmEnd();
            }
        }

        private long Load(string fileName)
        {
            AudioProc.AudioFile file;
            bool encrypted;
            if (AudioProc.AudioFile.Load(fileName, null, out file, out encrypted) < 0 || file == null)
            {
                throw new COMException("The file's audio can't be played: " + fileName, VFW_E_UNSUPPORTED_STREAM);
            }
            return file.Duration * 10000L;
        }

        private void SetMedia(long length)
        {
            hasMedia = true;
            duration = length;
            stop = length;
            start = 0;
            clock.Reset();
            ArmEnd();
        }

        private void Halt(int newState)
        {
            lock (sync)
            {
                start = Position();
                clock.Reset();
                state = newState;
                ArmEnd();
            }
        }

        private double CurrentSpeed()
        {
            foreach (BaseFilter filter in filters)
            {
                SpeedController controller = filter as SpeedController;
                if (controller != null)
                {
                    return controller.PlaybackSpeed;
                }
            }
            return 1.0;
        }

        /// <summary>The position (100 ns) now.</summary>
        private long Position()
        {
            if (!clock.IsRunning)
            {
                return start;
            }
            double elapsed = clock.ElapsedTicks * (10000000.0 / Stopwatch.Frequency) * speed;
            return Math.Min(stop, start + (long)elapsed);
        }

        /// <summary>
        /// While running, watches for the stop position: when it is reached the position stays there
        /// and EC_COMPLETE is raised.
        /// </summary>
        private void ArmEnd()
        {
            if (endWatch != null)
            {
                endWatch.Dispose();
                endWatch = null;
            }
            if (state != State_Running || !hasMedia)
            {
                return;
            }
            long remaining = stop - Position();
            long dueMs = Math.Max(0, (long)(remaining / 10000 / speed));
            endWatch = new Timer(delegate { OnEnd(); }, null, dueMs, Timeout.Infinite);
        }

        private void OnEnd()
        {
            lock (sync)
            {
                if (state != State_Running)
                {
                    return;
                }
                if (Position() < stop)
                {
                    ArmEnd();
                    return;
                }
                start = stop;
                clock.Reset();
                events.Enqueue(EC_COMPLETE);
                Monitor.PulseAll(sync);
            }
            PostNotify();
        }

        private void PostNotify()
        {
            IntPtr window;
            int message, instance;
            lock (sync)
            {
                window = notifyWindow;
                message = notifyMessage;
                instance = notifyInstance;
            }
            if (window == IntPtr.Zero)
            {
                return;
            }
            Assembly forms = typeof(Control).Assembly;
            Type xplatUI = forms.GetType("System.Windows.Forms.XplatUI");
            Type msg = forms.GetType("System.Windows.Forms.Msg");
            MethodInfo post = (xplatUI == null || msg == null) ? null : xplatUI.GetMethod("PostMessage",
                BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, null,
                new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null);
            if (post != null)
            {
                post.Invoke(null, new object[] { window, Enum.ToObject(msg, message), IntPtr.Zero, (IntPtr)instance });
            }
        }
    }
}
