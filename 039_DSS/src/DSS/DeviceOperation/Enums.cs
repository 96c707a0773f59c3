/*
 * Microphone setting values: directivity and noise cancel are levels from 0 to 3, and the two
 * [Flags] enums combine by bitwise OR.
 */
using System;

namespace DSS.DeviceOperation
{
    [Flags]
    public enum MicMotionControl
    {
        /// <summary>
        /// Zero means no flag is set, so HasFlag(UnSupport) is true for any value.
        /// </summary>
        UnSupport = 0,
        Off = 1,
        AutoMute = 2,
    }

    public enum MicSettingDirectivity
    {
        Off = 0,
        Low = 1,
        Middle = 2,
        High = 3,
    }

    public enum MicSettingNoiseCancel
    {
        Off = 0,
        Low = 1,
        Middle = 2,
        High = 3,
    }

    [Flags]
    public enum MicSettingProfileType
    {
        UnSupport = 0,
        SpeechRecognition = 1,
        NoiseEnvironmentForSpeechRecognition = 2,
        NoiseEnvironmentForDictation = 4,
        UserSetting = 65536,
    }
}
