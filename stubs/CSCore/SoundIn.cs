// Stand-in for CSCore's WASAPI capture (a microphone, or the loopback of what a speaker plays; no
// sound devices exist here): a capture thread delivers the endpoint's audio every latency period,
// as much as the time since the start holds at the endpoint's format. No sound reaches the
// endpoints, so the audio is silence. An exception from a DataAvailable handler ends the capture,
// and Stopped carries it, as the capture thread ends.
using System;
using System.Diagnostics;
using System.Threading;
using CSCore.CoreAudioAPI;

namespace CSCore.SoundIn
{
    public enum RecordingState
    {
        Stopped = 0,
        Recording = 1,
    }

    public class DataAvailableEventArgs : EventArgs
    {
        public DataAvailableEventArgs(byte[] data, int offset, int byteCount, WaveFormat format)
        {
            this.Data = data;
            this.Offset = offset;
            this.ByteCount = byteCount;
            this.Format = format;
        }

        public byte[] Data { get; private set; }

        public int Offset { get; private set; }

        public int ByteCount { get; private set; }

        public WaveFormat Format { get; private set; }
    }

    public class RecordingStoppedEventArgs : EventArgs
    {
        public RecordingStoppedEventArgs(Exception exception = null)
        {
            this.Exception = exception;
        }

        public Exception Exception { get; private set; }

        public bool HasError
        {
            get { return this.Exception != null; }
        }
    }

    public interface ISoundIn : IDisposable
    {
        WaveFormat WaveFormat { get; }

        RecordingState RecordingState { get; }

        void Initialize();

        void Start();

        void Stop();

        event EventHandler<DataAvailableEventArgs> DataAvailable;

        event EventHandler<RecordingStoppedEventArgs> Stopped;
    }

    public class WasapiCapture : ISoundIn
    {
        private readonly int latency;
        private readonly ThreadPriority priority;
        private Thread thread;
        private volatile bool stopping;

        public WasapiCapture()
            : this(true, AudioClientShareMode.Shared, 100, null, ThreadPriority.AboveNormal)
        {
        }

        /// <summary>
        /// eventSync, shareMode and defaultFormat are ignored in this stub, so the capture format
        /// is always the device's DeviceFormat; CSCore uses them to set up its audio client and to
        /// choose the format it requests.
        /// </summary>
        public WasapiCapture(bool eventSync, AudioClientShareMode shareMode, int latency, WaveFormat defaultFormat, ThreadPriority captureThreadPriority)
        {
            this.latency = latency;
            this.priority = captureThreadPriority;
        }

        public MMDevice Device { get; set; }

        public WaveFormat WaveFormat { get; private set; }

        public RecordingState RecordingState { get; private set; }

        public event EventHandler<DataAvailableEventArgs> DataAvailable;

        public event EventHandler<RecordingStoppedEventArgs> Stopped;

        /// <summary>The endpoint to capture when none is set.</summary>
        protected virtual DataFlow DefaultFlow
        {
            get { return DataFlow.Capture; }
        }

        public void Initialize()
        {
            // With no device set, this stub takes the first active endpoint of DefaultFlow, where
            // CSCore takes the default endpoint of that flow.
            if (this.Device == null)
            {
                using (var devices = new MMDeviceEnumerator().EnumAudioEndpoints(this.DefaultFlow, DeviceState.Active))
                {
                    if (devices.Count == 0)
                    {
                        throw new InvalidOperationException("No audio endpoint.");
                    }
                    this.Device = devices[0];
                }
            }
            this.WaveFormat = this.Device.DeviceFormat;
        }

        public void Start()
        {
            if (this.WaveFormat == null)
            {
                throw new InvalidOperationException("Not initialized.");
            }
            if (this.RecordingState == RecordingState.Recording)
            {
                return;
            }
            this.stopping = false;
            this.RecordingState = RecordingState.Recording;
            this.thread = new Thread(this.Capture) { IsBackground = true, Priority = this.priority, Name = "WasapiCapture" };
            this.thread.Start();
        }

        public void Stop()
        {
            this.stopping = true;
            Thread capture = this.thread;
            if (capture != null && capture != Thread.CurrentThread)
            {
                capture.Join();
            }
        }

        private void Capture()
        {
            Exception error = null;
            try
            {
                var clock = Stopwatch.StartNew();
                long delivered = 0;
                while (!this.stopping)
                {
                    Thread.Sleep(this.latency);
                    long due = this.WaveFormat.MillisecondsToBytes(clock.Elapsed.TotalMilliseconds);
                    var data = new byte[due - delivered];
                    delivered = due;
                    this.Device.Peaks = new float[this.WaveFormat.Channels];
                    EventHandler<DataAvailableEventArgs> handler = this.DataAvailable;
                    if (handler != null && data.Length > 0)
                    {
                        handler(this, new DataAvailableEventArgs(data, 0, data.Length, this.WaveFormat));
                    }
                }
            }
            catch (Exception e)
            {
                error = e;
            }
            this.RecordingState = RecordingState.Stopped;
            this.thread = null;
            EventHandler<RecordingStoppedEventArgs> stopped = this.Stopped;
            if (stopped != null)
            {
                stopped(this, new RecordingStoppedEventArgs(error));
            }
        }

        public void Dispose()
        {
            this.Stop();
        }
    }

    /// <summary>The capture of what a speaker plays.</summary>
    public class WasapiLoopbackCapture : WasapiCapture
    {
        public WasapiLoopbackCapture()
            : base()
        {
        }

        public WasapiLoopbackCapture(int latency, WaveFormat defaultFormat, ThreadPriority captureThreadPriority, bool eventSync)
            : base(eventSync, AudioClientShareMode.Shared, latency, defaultFormat, captureThreadPriority)
        {
        }

        protected override DataFlow DefaultFlow
        {
            get { return DataFlow.Render; }
        }
    }
}
