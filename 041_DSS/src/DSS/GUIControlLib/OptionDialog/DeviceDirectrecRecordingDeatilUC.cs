/*
 * Loads the device's recording setting under the HID lock, shows its simple fields in the editable
 * list shared with DeviceDirectrecCustomizeDetailUC, and writes the edited object back. Edits are
 * copied from the list into recordingSetting only in UpdateDataForDevice, just before the write.
 * Nothing is written until a load has succeeded, and with no changed flag every later update
 * writes again.
 */
using System.Windows.Forms;

using DSS.DeviceOperation;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib.OptionDialog
{
    using ResultCode = DSS.DeviceOperation.ResultCode;
    using UpdateOption = DSS.DeviceOperation.UpdateOption;

    /// <summary>
    /// RecMic2 の録音設定詳細UC：接続中のデバイスの録音設定（マイクの設定プロファイル、マイクスタンドの
    /// 検出など）を一覧で表示・編集し、デバイスに書き込む。
    /// </summary>
    public class DeviceDirectrecRecordingDeatilUC : SettingDetailUC, ILoadableFromDevice
    {
        /// <summary>
        /// Rows are built and read back only by DeviceDirectrecCustomizeDetailUC's static helpers.
        /// </summary>
        private ListView lvwSetting;
        /// <summary>デバイスから読んだ録音設定（読む前は null）</summary>
        private RecordingSetting recordingSetting;

        public DeviceDirectrecRecordingDeatilUC()
        {
            lvwSetting = DeviceDirectrecCustomizeDetailUC.CreateSettingListView();
            Controls.Add(lvwSetting);
        }

        /// <summary>デバイスの録音設定を読み込んで表示する</summary>
        public void LoadDataFromDevice(Device objTargetDevice)
        {
            // The && chain checks the lock and directrecDev before the read. If any step fails,
            // the previous setting and list stay as they were.
            using (AutoCriticalSection cs = new AutoCriticalSection(objTargetDevice, DeviceObjectKind.Hid))
            {
                RecordingSetting setting;
                if (cs.IsEnable() && objTargetDevice.hidDev.directrecDev != null
                    && objTargetDevice.hidDev.directrecDev.GetRecordingSetting(out setting) == ResultCode.SUCCESS)
                {
                    recordingSetting = setting;
                    DeviceDirectrecCustomizeDetailUC.ShowSettingFields(lvwSetting, recordingSetting);
                }
            }
        }

        /// <summary>編集した録音設定をデバイスに書き込む（読み込んでいなければ NoUpdate）</summary>
        public DeviceSettingResult.DeviceUpdateResult[] UpdateDataForDevice(Device objTargetDevice, UpdateOption option)
        {
            if (recordingSetting == null)
            {
                return DeviceDirectrecCustomizeDetailUC.NoUpdate();
            }
            // A row whose text does not convert leaves that field at its previous value, which is
            // then written.
            DeviceDirectrecCustomizeDetailUC.ReadSettingFields(lvwSetting, recordingSetting);
            return WriteToDevice(objTargetDevice, option);
        }

        /// <summary>録音設定を初期値にしてデバイスに書き込む</summary>
        public DeviceSettingResult.DeviceUpdateResult[] ResetDataForDevice(Device objTargetDevice, UpdateOption option)
        {
            // Reset keeps supportedMicSettingProfileType from the loaded data; every other field
            // takes the value a new RecordingSetting has.
            RecordingSetting defaults = new RecordingSetting();
            if (recordingSetting != null)
            {
                defaults.supportedMicSettingProfileType = recordingSetting.supportedMicSettingProfileType;
            }
            recordingSetting = defaults;
            DeviceDirectrecCustomizeDetailUC.ShowSettingFields(lvwSetting, recordingSetting);
            // The defaults are shown even when no device is given; then nothing is written.
            return objTargetDevice == null ? DeviceDirectrecCustomizeDetailUC.NoUpdate() : WriteToDevice(objTargetDevice, option);
        }

        private DeviceSettingResult.DeviceUpdateResult[] WriteToDevice(Device objTargetDevice, UpdateOption option)
        {
            // ERROR_NOINIT remains when the lock is not obtained or there is no directrecDev; any
            // result other than SUCCESS is reported as LockFail.
            ResultCode result = ResultCode.ERROR_NOINIT;
            using (AutoCriticalSection cs = new AutoCriticalSection(objTargetDevice, DeviceObjectKind.Hid))
            {
                if (cs.IsEnable() && objTargetDevice.hidDev.directrecDev != null)
                {
                    result = objTargetDevice.hidDev.directrecDev.SetRecordingSetting(recordingSetting, option);
                }
            }
            return new[] { new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(1139),
                result == ResultCode.SUCCESS ? DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success : DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail) };
        }
    }
}
