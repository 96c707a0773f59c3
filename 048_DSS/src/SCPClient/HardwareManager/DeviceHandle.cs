namespace SCPClient.HardwareManager
{
    /// <summary>
    /// The states a device reports in its State (IOADevice.State).
    /// </summary>
    static class DeviceHandle
    {
        public static class StateType
        {
            public const uint Disconnected = 0;
        }
    }
}
