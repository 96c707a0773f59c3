namespace OptionManagement
{
    /// <summary>
    /// What a recorder's hands-free (foot pedal) setting is used for, as the device settings keep it
    /// (/Element/HandsFreeSetting/...).
    /// </summary>
    public enum DeviceHandsFreeOperation : uint
    {
        DEVICE_HANDSFREE_OPERATION_DICTATION = 0,
        DEVICE_HANDSFREE_OPERATION_TRANSCRIPTION,
    }
}
