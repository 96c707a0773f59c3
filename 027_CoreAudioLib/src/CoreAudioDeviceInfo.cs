/*
 * Wraps one Windows audio endpoint (an MMDevice) and copies its friendly name, device ID and
 * converted format once, when the object is built. Format is null when the conversion fails.
 * ToString returns the name, so the object shows as its friendly name wherever it is turned into
 * text.
 */
using CSCore.CoreAudioAPI;

using DSS;
using DSS.FileOperationLib.Log;
using DSS.PlayerLib;

using CoreAudioLib.Utility;

namespace CoreAudioLib
{
    /// <summary>
    /// デバイス情報
    /// </summary>
    public class CoreAudioDeviceInfo
    {
        /// <summary>名称</summary>
        public string Name { get; private set; }
        /// <summary>デバイスフォーマット</summary>
        public CoreAudioFormat Format { get; private set; }
        /// <summary>Windowsデバイス情報</summary>
        public MMDevice Device { get; private set; }
        /// <summary>デバイスID</summary>
        public string DeviceID { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="device">デバイス情報</param>
        public CoreAudioDeviceInfo(MMDevice device)
        {
            Device = device;
            Name = device.FriendlyName;
            Format = SoundTypeConverter.ConvertWaveFormatToCoreAudioFormat(device.DeviceFormat);
            DeviceID = device.DeviceID;
        }

        /// <summary>
        /// オブジェクトを表す文字列を返します。
        /// </summary>
        /// <returns>名称</returns>
        public override string ToString()
        {
            return Name;
        }
    }
}
