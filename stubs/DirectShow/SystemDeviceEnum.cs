// Stand-in for DirectShow's system device enumerator (quartz.dll and devenum.dll, which do not
// exist here). The audio renderers are the machine's speakers, as the audio device list names them
// (039's AudioProcWrapper over the AudioProc stand-in): a wave out renderer and a DirectSound one
// ("DirectSound: " and the name) for each, and the default DirectSound device. Other categories
// have no devices.
using System;
using System.Collections.Generic;
using DShowNet;
using DSS.DeviceOperation;

namespace DirectShow
{
    public class SystemDeviceEnum : ICreateDevEnum
    {
        private static readonly Guid AudioRendererCategory = new Guid("E0F158E1-CB04-11D0-BD4E-00A0C911CE86");

        public void CreateClassEnumerator(ref Guid pType, out IEnumMoniker ppEnumMoniker, int dwFlags)
        {
            List<DeviceMoniker> devices = new List<DeviceMoniker>();
            if (pType == AudioRendererCategory)
            {
                devices.Add(new DeviceMoniker("Default DirectSound Device", DirectShowClasses.DirectSoundRenderer));
                IEnumSpeakerDevice speakers = AudioProcWrapper.GetEnumSpeakerDevice();
                int count = (speakers == null) ? 0 : speakers.GetCount();
                for (int i = 0; i < count; i++)
                {
                    string name;
                    if (speakers.GetDeviceName(i, out name) >= 0 && !string.IsNullOrEmpty(name))
                    {
                        devices.Add(new DeviceMoniker(name, DirectShowClasses.WaveOutRenderer));
                        devices.Add(new DeviceMoniker("DirectSound: " + name, DirectShowClasses.DirectSoundRenderer));
                    }
                }
            }
            ppEnumMoniker = new DeviceMonikerEnumerator(devices);
        }
    }
}
