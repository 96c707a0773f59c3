// Stand-in for the audio engine library AudioProc.dll (a sound device and codec library that can't
// be had here): its AP_GetInstance, which hands out the engine's objects by interface. 018's
// AudioProcWrapper asks here first; the audio device lists (IEnumMicrophoneDevice,
// IEnumSpeakerDevice) are not made here but by the native AudioProc stand-in (stubs/AudioProc).
using System;
using DSS.PlayerLib;

namespace AudioProc
{
    internal static class AudioEngine
    {
        private const int E_NOINTERFACE = unchecked((int)0x80004002);

        internal static int GetInstance(Guid riid, out object instance)
        {
            instance = riid == typeof(IPlayControl).GUID ? new PlayControl()
                : riid == typeof(IRecControl).GUID ? new RecControl()
                : riid == typeof(IAudioProcManager).GUID ? new AudioProcManager()
                : riid == typeof(IStandardAudioDevice).GUID ? new StandardAudioDevice()
                : riid == typeof(IFileIdentification).GUID ? new FileIdentification()
                : riid == typeof(IFormatConvertControl).GUID ? new FormatConvertControl()
                : riid == typeof(ISplitControl).GUID ? new SplitControl()
                : riid == typeof(IJoinControl).GUID ? (object)new JoinControl()
                : null;
            return instance != null ? 0 : E_NOINTERFACE;
        }

        /// <summary>An engine result code as the HRESULT the engine returns.</summary>
        internal static int Result(APErrorCode code)
        {
            return unchecked((int)(uint)code);
        }
    }
}
