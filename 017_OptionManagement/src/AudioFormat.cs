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

        // The WAV rows of the table (PCM 16 bit) under the names of 041's dialogs: 44.1, 32, 22.05,
        // 16, 12, 11.025 and 8 kHz, stereo then mono; "8LIN"/"16LIN" are 8 and 16 kHz linear PCM
        WAV_44kHz_Stereo = WAV, WAV_44kHz_Mono = 2, WAV_32kHz_Stereo = 3, WAV_32kHz_Mono = 4,
        WAV_22kHz_Stereo = 5, WAV_22kHz_Mono = LPCM16_22, WAV_16kHz_Stereo = 7, WAV_16kHz_Mono = 8,
        WAV_12kHz_Stereo = 9, WAV_12kHz_Mono = 10, WAV_11kHz_Stereo = 11, WAV_11kHz_Mono = 12,
        WAV_8kHz_Stereo = 13, WAV_8kHz_Mono = 14,
        PCM = WAV, WAVE16le44100m = WAV_44kHz_Mono, WAVE16le22050m = WAV_22kHz_Mono, WAVE16le16000m = WAV_16kHz_Mono,
        WAVE16le11025m = WAV_11kHz_Mono, WAVE_44K16B1C = WAV_44kHz_Mono, WAVE_32K16B1C = WAV_32kHz_Mono,
        WAVE_32K16B2C = WAV_32kHz_Stereo, WAVE_44K16B2C = WAV_44kHz_Stereo, WAV_8LIN_MON = WAV_8kHz_Mono, WAV_8LIN_STE = WAV_8kHz_Stereo,
        WAV_16LIN_MON = WAV_16kHz_Mono, WAV_16LIN_STE = WAV_16kHz_Stereo,
        // DSS, DSS Pro (DS2) and WMA rows of the table under the names of 041's dialogs
        Dss = DSS, DSSSP = DSS, DSSPROSP = DS2_SP, DS2_STYPE1 = DS2_SP, DS2_STYPE2 = DS2_QP, DSS_PLUS_SP = DS2_SP, DSS_PLUS_QP = DS2_QP,
        WMA_22050M = WMA_L, WMA_22050S = WMA, WMA_44100M = WMA_M, WMA_44100S = WMA_PC,
        INVALID = None,

        // Formats 041's dialogs name that the table has no row for (but the convert dialog's WAV formats
        // WAVE8le* and WAVE16le48000m and its WMA formats WMA32 to WMA384, which it has from here)
        DSS_LP = 128, DS2_LP, DSSPROCP, DSS_PLUS_XP = DSSPROCP + 3, DSS_PRO_ROOM_IN, DSS_PRO_ROOM_OUT,
        DSC_44K16B2C,
        WAV_8ALAW_MON, WAV_8ALAW_STE, WAV_16ALAW_MON, WAV_16ALAW_STE, WAV_8ULAW_MON, WAV_8ULAW_STE,
        WAV_16ULAW_MON, WAV_16ULAW_STE, WAV_ADPCM_MON, WAV_ADPCM_STE,
        WAVE8le11025m, WAVE8le16000m, WAVE8le22050m, WAVE8le44100m, WAVE16le48000m,
        WAVE_8K8B1C, WAVE_8K8B2C, WAVE_32K8B1C, WAVE_32K8B2C, WAVE_44K8B1C, WAVE_44K8B2C,
        WAVE_48K8B1C, WAVE_48K8B2C, WAVE_48K16B2C, WAVE_48K24B2C,
        WMA_16000M, WMA_16000S, WMA_32000M, WMA_32000S,
        WMA32, WMA48, WMA64, WMA80, WMA96, WMA128, WMA256, WMA384,
        WMAPRO, WMAPRO_L, WMAPRO_M, WMA_10PRO, WMA_10PRO_L, WMA_10PRO_M, WMA_LOSSLESS,
        WMA_CBR64_2, WMA_CBR96_2, WMA_CBR128_2, WMA_CBR160_2, WMA_CBR192_2, WMA_VBR64_2, WMA_VBR192_2, WMA_VBR256_2,
        DS3_SP, DS3_LP, DS3_Std, DS3_Ext, DS3_Lng, DS3_AC3, DS3_Flac, DS3_Alac, DS3_SP723, DS3_SP06, DS3_SP02,
        DS3_SP_05, DS3_SP_02, DS3_5_PCM, DS3_5_Flac_24bit, DS3_5_Flac_48bit, DS3_5_Alac_24bit, DS3_5_Alac_48bit,
        DSF_SP, DSF_LP, GV171, GV218,

        DSSLP = DSS_LP, DSSPROLP = DS2_LP,

        // The conference recorder's formats (027) by the table's rows of their rates: DSS and DSS Pro,
        // the WAV rows (its "48 kHz" WAV is recorded at 44.1 kHz) and the WMA rows
        Unspecified = None,
        DORVETRO_Quality = DSS, DORVETRO_OptimumVoice = DSS_LP, DORVETRO_Light_Quality = DS2_SP,
        DORVETRO_Light_OptimumVoice = DS2_LP, DORVETRO_Light_HighQuality = DS2_QP,
        Wave_48kHz_16bit_Stereo = WAV_44kHz_Stereo, Wave_48kHz_16bit_Monaural = WAV_44kHz_Mono,
        Wave_32kHz_16bit_Satereo = WAV_32kHz_Stereo, Wave_32kHz_16bit_Monaural = WAV_32kHz_Mono,
        Wave_22kHz_16bit_Stereo = WAV_22kHz_Stereo, Wave_22kHz_16bit_Monaural = WAV_22kHz_Mono,
        Wave_16kHz_16bit_Stereo = WAV_16kHz_Stereo, Wave_16kHz_16bit_Monaural = WAV_16kHz_Mono,
        Wave_12kHz_16bit_Stereo = WAV_12kHz_Stereo, Wave_12kHz_16bit_Monaural = WAV_12kHz_Mono,
        Wave_11kHz_16bit_Stereo = WAV_11kHz_Stereo, Wave_11kHz_16bit_Monaural = WAV_11kHz_Mono,
        Wave_8kHz_16bit_Stereo = WAV_8kHz_Stereo, Wave_8kHz_16bit_Monaural = WAV_8kHz_Mono,
        Wma_8kHz_bit_Monaural = WMA_LL, Wma_22kHz_16bit_Monaural = WMA_L, Wma_44kHz_16bit_Monaural_32kbps = WMA_M,
        Wma_44kHz_16bit_Monaural_48kbps = WMA_XQ, Wma_44kHz_16bit_Monaural_64kbps = WMA64, Wma_8kHz_16bit_Stereo = WMA_S,
        Wma_22kHz_16bit_Stereo = WMA, Wma_44kHz_16bit_Stereo_64kbps = WMA_PC, Wma_44kHz_16bit_Stereo_128kbps = WMA_ASR,
    }
}
