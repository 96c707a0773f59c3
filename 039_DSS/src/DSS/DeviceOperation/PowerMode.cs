namespace DSS.DeviceOperation
{
    /// <summary>
    /// 功耗模式
    /// </summary>
    public enum PowerMode : uint
    {
        /// <summary>
        /// 不支持（站点不支持；设备不支持）
        /// </summary>
        UnSupport = 250,

        /// <summary>
        /// 标准功耗模式
        /// </summary>
        StandardMode = 0,

        /// <summary>
        /// 软件开关机
        /// </summary>
        LowPowerMode = 1
    }
}
