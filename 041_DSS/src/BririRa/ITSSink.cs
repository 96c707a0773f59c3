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

        void SetPlaybackDeviceID(long lID);

        void SetPlaybackVolume(long lVolume);

        /// <summary>
        /// The volume is set as a long but read back through an int reference.
        /// </summary>
        void GetPlaybackVolume(ref int plVolume);
    }
}
