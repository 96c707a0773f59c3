using DSS.DeviceOperation;

namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// デバイスから設定を読み込めるデバイス設定ページ（DeviceSettingUC の「読み込み」が呼ぶ）
    /// </summary>
    public interface ILoadableFromDevice
    {
        /// <summary>デバイスの設定をページに読み込みます</summary>
        /// <param name="targetDevice">読み込むデバイス</param>
        void LoadDataFromDevice(Device targetDevice);
    }
}
