namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// デバイスのフォルダ設定が変わったことの通知（デバイスツリーがデバイスのフォルダを表示し直す）
    /// </summary>
    public delegate void DeviceFolderPropertyChange(DSS.DeviceOperation.Device device);
}
