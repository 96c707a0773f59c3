namespace WCSSettingTool
{
    /// <summary>
    /// The DeviceManagement value of the SCP key; the service turns device management on for 1.
    /// </summary>
    public enum DeviceManagementState
    {
        OFF = 0,
        ON = 1,
    }
}
