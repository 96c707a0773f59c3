using System.Runtime.InteropServices;

namespace BririRa
{
    [Guid("C49B5178-40BB-47A3-8DE7-2B189A0CF199")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITSSink
    {
        /// <summary>
        /// This takes a float, while ISpeedControllerProp uses a double rate.
        /// </summary>
        void SetPlaybackSpeed(float fPlaybackSpeed);

        void FlushBuffers();

        void InitRemoteAudio();

        void StartRemotePlayback();

        void StopRemotePlayback();

        void GetPlaybackDeviceList(out IDsSoundDeviceEnum ppDeviceList);

        void SetPlaybackDeviceID(int lID);

        void SetPlaybackVolume(int lVolume);

        /// <summary>
        /// The volume is set and read back as a 32-bit int.
        /// </summary>
        void GetPlaybackVolume(ref int plVolume);
    }
}
