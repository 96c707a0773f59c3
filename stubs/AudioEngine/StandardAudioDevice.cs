// Stand-in for the audio engine's view of the system's standard audio devices (AudioProc.dll, a
// sound device library that can't be had here). The standard speaker and microphone are those the
// audio device lists (the native AudioProc stand-in) name standard, until a speaker is made the
// standard one here; that choice holds while the process runs.
using DSS.PlayerLib;
using Enumerations = DSS.DeviceOperation.AudioProcWrapper;

namespace AudioProc
{
    internal class StandardAudioDevice : IStandardAudioDevice
    {
        private static string chosenSpeaker;

        public int GetSpeaker(out string deviceName)
        {
            deviceName = chosenSpeaker ?? Standard(Enumerations.GetEnumSpeakerDevice());
            return 0;
        }

        public int SetSpeaker(string deviceName)
        {
            chosenSpeaker = deviceName;
            return 0;
        }

        public int GetMicrophone(out string deviceName)
        {
            deviceName = Standard(Enumerations.GetEnumMicrophoneDevice());
            return 0;
        }

        private static string Standard(DSS.DeviceOperation.IEnumAudioDevice devices)
        {
            string name = string.Empty;
            if (devices != null)
            {
                int standard = devices.GetStandardDevice();
                if (standard >= 0)
                {
                    devices.GetDeviceName(standard, out name);
                }
                System.Runtime.InteropServices.Marshal.ReleaseComObject(devices);
            }
            return name;
        }
    }
}
