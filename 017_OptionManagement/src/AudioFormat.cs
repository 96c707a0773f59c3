namespace OptionManagement
{
    /// <summary>
    /// Audio format of a conversion or a recording. The numbers are the format ids the settings
    /// store and the player's format table (AudioFormatTable) lists: 1 to 14 WAV (PCM 16 bit),
    /// 16 DSS, 18 and 19 DSS Pro (DS2), 20 to 27 WMA. Formats the table has no row for count on
    /// from 101.
    /// </summary>
    public enum AudioFormat
    {
        None = 0,
        WAV = 1,
        LPCM16_22 = 6,
        DCVS_PCM_LP = 15,
        DSS = 16,
        DS2_SP = 18,
        DS2_QP = 19,
        WMA_LL = 20,
        WMA_L = 21,
        WMA_M = 22,
        WMA_XQ = 23,
        WMA_S = 24,
        WMA = 25,
        WMA_PC = 26,
        WMA_ASR = 27,

        DS2 = 101,
        DSS_QP,
        DS2SP,
        DS2HQ,
        DS2SPStereo,
        DS2HQStereo,
        Format_DAT,
        GP,
        MP3,
        MP332kbit,
        MP348kbit,
        MP364kbit,
        MP396kbit,
        MP3128kbit,
        MP3192kbit,
        MP3256kbit,
        MP3320kbit,
        WAVPCM8ch8bitMS8kHz,
        WAVPCM8ch11bitMS8kHz,
        WAVPCM8ch12bitMS8kHz,
        WAVPCM8ch12bitMS16kHz,
        WAVPCM8ch16bitIMA16kHz,
        WAVPCM8ch16bitIMA32kHz,
        WAVPCM8ch16bitMS16kHz,
        WAVPCM16ch16bitMS32kHz,
        WAVPCM16ch16bitIMA32kHz,
        WAVPCM17ch16bitIMA17kHz,
        // The WMA conversions of DSS sources that the converters check for (not DSS or DSS Pro)
        WMA1,
        WMA3,

        // Other names the callers give these values
        NONE = None, NONE_1 = None, CodeNone = None, NotSpecified = None, Unknown = None, NO_CONVERTSION = None,
        Original = None, CNV_PRESERVE = None, OnlyOneStream = None,
        DSS_SP = DSS, DssSP = DSS, AUDIO_DSS = DSS,
        DSS2SP = DS2_SP, DSSPro = DS2_SP,
        DSS2LP = DS2_QP,
        StandardWMA32kbit = WMA_M, StandardWMA48kbit = WMA_XQ, StandardWMA64kbit = WMA_PC,
    }
}
