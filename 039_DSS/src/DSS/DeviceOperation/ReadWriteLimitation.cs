/*
 * Capability sets: the two [Flags] enums give each supported function one bit, combined by OR, and
 * SupportDSSMode lists the two modes.
 */
namespace DSS.DeviceOperation
{
    using System;

    using aud = interop.SoltaRel;
    using interop.SoltaRel;

    [Flags]
    public enum SupportAudioFunction : uint
    {
        MicSenseDefault = 1,
        MicSenseVoiceRecog = 2,
        LEDCtrlMode = 4,
        DvrLedStatus = 8,
        DrLedStatus = 16,
    }
    [Flags]
    public enum SupportDirectrecFunction : uint
    {
        /// <summary>
        /// None is zero, the value in which no function is supported.
        /// </summary>
        None = 0,
        BeepVolumeSetting = 1,
        VolumeControl = 2,
        PowerMode = 4,
        TrackBallSetting = 8,
        RecordingSetting = 16,
    }
    public enum SupportDSSMode
    {
        ClassicDss = 1,
        DssPro = 2,
    }
}
