// Stand-in for CSCore's Windows Core Audio API (device enumeration and the peak meter of an
// endpoint; no such devices exist here): the endpoints are the microphones and speakers of the
// connected stand-in recorders, as the native AudioProc stand-in (stubs/AudioProc) lists them.
// Each has a shared-mode format of its own (a microphone 44.1 kHz 16-bit mono, a speaker 48 kHz
// 16-bit stereo), and its meter shows the peaks of the audio last captured from it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using DSS.DeviceOperation;

namespace CSCore.CoreAudioAPI
{
    public enum DataFlow
    {
        Render = 0,
        Capture = 1,
        All = 2,
    }

    [Flags]
    public enum DeviceState
    {
        Active = 1,
        Disabled = 2,
        NotPresent = 4,
        UnPlugged = 8,
        All = 15,
    }

    public enum AudioClientShareMode
    {
        Shared = 0,
        Exclusive = 1,
    }

    public class MMDeviceEnumerator : IDisposable
    {
        public MMDeviceCollection EnumAudioEndpoints(DataFlow dataFlow, DeviceState stateMask)
        {
            var devices = new List<MMDevice>();
            if ((stateMask & DeviceState.Active) != 0)
            {
                if (dataFlow != DataFlow.Render)
                {
                    Add(devices, AudioProcWrapper.GetEnumMicrophoneDevice(), DataFlow.Capture);
                }
                if (dataFlow != DataFlow.Capture)
                {
                    Add(devices, AudioProcWrapper.GetEnumSpeakerDevice(), DataFlow.Render);
                }
            }
            return new MMDeviceCollection(devices);
        }

        private static void Add(List<MMDevice> devices, IEnumAudioDevice endpoints, DataFlow dataFlow)
        {
            if (endpoints == null)
            {
                return;
            }
            for (int i = 0; i < endpoints.GetCount(); i++)
            {
                string name;
                if (endpoints.GetDeviceName(i, out name) >= 0)
                {
                    devices.Add(MMDevice.Of(name, dataFlow));
                }
            }
            Marshal.ReleaseComObject(endpoints);
        }

        public void Dispose()
        {
        }
    }

    public class MMDeviceCollection : IEnumerable<MMDevice>, IDisposable
    {
        private readonly List<MMDevice> devices;

        internal MMDeviceCollection(List<MMDevice> devices)
        {
            this.devices = devices;
        }

        public int Count
        {
            get { return this.devices.Count; }
        }

        public MMDevice this[int index]
        {
            get { return this.devices[index]; }
        }

        public IEnumerator<MMDevice> GetEnumerator()
        {
            return this.devices.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        public void Dispose()
        {
        }
    }

    public class MMDevice : IDisposable
    {
        /// <summary>The endpoints made so far by id: a capture's peaks reach the meters of every object of that endpoint.</summary>
        private static readonly Dictionary<string, float[]> peaks = new Dictionary<string, float[]>();

        internal static MMDevice Of(string name, DataFlow dataFlow)
        {
            return new MMDevice
            {
                FriendlyName = name,
                DataFlow = dataFlow,
                DeviceID = (dataFlow == DataFlow.Capture ? "{0.0.1.00000000}." : "{0.0.0.00000000}.") + name,
                DeviceFormat = dataFlow == DataFlow.Capture ? new WaveFormat(44100, 16, 1) : new WaveFormat(48000, 16, 2),
            };
        }

        public string FriendlyName { get; private set; }

        public string DeviceID { get; private set; }

        public DataFlow DataFlow { get; private set; }

        public WaveFormat DeviceFormat { get; private set; }

        /// <summary>The peak of each channel of the audio last captured from the endpoint.</summary>
        internal float[] Peaks
        {
            get
            {
                lock (peaks)
                {
                    float[] values;
                    return peaks.TryGetValue(this.DeviceID, out values) ? (float[])values.Clone() : new float[this.DeviceFormat.Channels];
                }
            }
            set
            {
                lock (peaks)
                {
                    peaks[this.DeviceID] = value;
                }
            }
        }

        public override string ToString()
        {
            return this.FriendlyName;
        }

        public void Dispose()
        {
        }
    }

    public class AudioMeterInformation : IDisposable
    {
        private readonly MMDevice device;

        private AudioMeterInformation(MMDevice device)
        {
            this.device = device;
        }

        public static AudioMeterInformation FromDevice(MMDevice device)
        {
            if (device == null)
            {
                throw new ArgumentNullException("device");
            }
            return new AudioMeterInformation(device);
        }

        public float PeakValue
        {
            get
            {
                float peak = 0;
                foreach (float value in this.device.Peaks)
                {
                    peak = Math.Max(peak, value);
                }
                return peak;
            }
        }

        public float[] GetChannelsPeakValues()
        {
            return this.device.Peaks;
        }

        public void Dispose()
        {
        }
    }
}
