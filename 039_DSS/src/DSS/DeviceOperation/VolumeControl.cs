namespace DSS.DeviceOperation
{
    /// <summary>
    /// 音量调节功能
    /// </summary>
    public enum VolumeControl : uint
    {
        /// <summary>
        /// 不支持（站点不支持；设备不支持）
        /// </summary>
        UnSupport = 250,

        /// <summary>
        /// 禁用
        /// </summary>
        Disable = 0,

        /// <summary>
        /// 启用
        /// </summary>
        Enable = 1
    }
}
