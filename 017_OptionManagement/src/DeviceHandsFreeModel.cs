namespace OptionManagement
{
    /// <summary>
    /// The foot pedal model of a recorder's hands-free setting (RS27, RS28, RS31, RS32), as the
    /// device settings keep it (/Element/HandsFreeSetting/...).
    /// </summary>
    public enum DeviceHandsFreeModel : uint
    {
        DEVICE_HANDSFREE_MODEL_FS1 = 0,
        DEVICE_HANDSFREE_MODEL_FS2,
        DEVICE_HANDSFREE_MODEL_FS3,
        DEVICE_HANDSFREE_MODEL_FS4,
    }
}
