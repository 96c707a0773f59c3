namespace OptionManagement
{
    /// <summary>
    /// The function a foot pedal of a recorder's hands-free setting holds, as the device settings
    /// keep it (/Element/HandsFreeSetting/...).
    /// </summary>
    public enum DeviceHandsFreeREWPedal : uint
    {
        OFF = 0,
        REW,
        FF,
        REC,
        PAUSE,
        INDEX,
        EOL,
        Dictation,
        RPlay,
        RRew,
        RFF,
        REW_DISC,
        RETURN_STEP_BY_STEP,
        INSTANT_SEARCH,
        FILE_PLAYER,
        QUALITY_INDICATOR,
        BOOKMARK_STAMP,
        TIMER_WRITING,
        VOICE_COMMAND,
        AF_rec,
        Power_OFF,
        Index_mark_insertion,
        Index_mark_search_forward,
        Priority_search_forward,
        Priority_search_backward,
        Rec_mute,
        Rec_pause,
        FastForward10s,
        PlayLast10s,
        RewBack1s,
        RewBack3s,
        RewBack5s,
        RewBack10s,
        RewBack20s,
        RewBack30s,
    }
}
