using System;

using DSS.DeviceOperation;

namespace DSS.FileOperationLib
{
    /// <summary>
    /// デバイスの状態変更を通知するイベント引数クラス
    /// </summary>
    public class DeviceStatusChangeEventArgs : EventArgs
    {
        /// <summary>
        /// 音声デバイス
        /// </summary>
        internal Device targetDevice;

        /// <summary>
        ///  メディアタイプ
        /// </summary>
        internal MediaSetting targerMediaSetting;

        /// <summary>
        ///  音声デバイスを取得する
        /// </summary>
        public Device TargetDevice { get { return this.targetDevice; } }

        /// <summary>
        ///  メディアタイプを取得する
        /// </summary>
        public MediaSetting TargetMediaSetting { get { return this.targerMediaSetting; } }
    }
}
