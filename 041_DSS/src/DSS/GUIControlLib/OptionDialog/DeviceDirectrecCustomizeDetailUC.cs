/*
 * Shows a device setting object as a two-column list of its field names and values, lets the user
 * retype a value by double-clicking a row, and writes the edited object back to the device. The
 * list helpers are internal static so the recording detail control reuses them. ShowSettingFields
 * stores each FieldInfo in its row's Tag, and ReadSettingFields relies on that to convert the
 * edited text back into the field's type. LoadDataFromDevice must succeed before
 * UpdateDataForDevice writes anything, and the HID lock is taken separately for each read and
 * write.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

using DSS.DeviceOperation;
using DSS.GUIResourceLib;
using OptionManagement;

namespace DSS.GUIControlLib.OptionDialog
{
    using ResultCode = DSS.DeviceOperation.ResultCode;
    using UpdateOption = DSS.DeviceOperation.UpdateOption;

    /// <summary>
    /// RecMic/DirectRec のカスタマイズ設定詳細UC：接続中のデバイスの構成情報（作成者 ID、ビープ音、
    /// クリック、トラックボール、感度）を一覧で表示・編集し、デバイスに書き込む。
    /// </summary>
    public class DeviceDirectrecCustomizeDetailUC : SettingDetailUC, ILoadableFromDevice
    {
        /// <summary>値の一覧</summary>
        private ListView lvwSetting;
        /// <summary>デバイスから読んだ構成情報（読む前は null）</summary>
        private DirectrecConfigurationInfo configurationInfo;
        /// <summary>設定するデバイス</summary>
        private Device targetDevice;

        public DeviceDirectrecCustomizeDetailUC()
        {
            lvwSetting = CreateSettingListView();
            Controls.Add(lvwSetting);
        }

        /// <summary>設定するデバイスを渡す（接続されていなければ null）</summary>
        public void SetDirectrecInformation(Device objTargetDevice)
        {
            // Only stores the device; nothing is read here.
            targetDevice = objTargetDevice;
        }

        /// <summary>デバイスの構成情報を読み込んで表示する</summary>
        public void LoadDataFromDevice(Device objTargetDevice)
        {
            // The && chain checks the lock and directrecDev before the read. If any step fails,
            // the previous data, device and list stay as they were.
            using (AutoCriticalSection cs = new AutoCriticalSection(objTargetDevice, DeviceObjectKind.Hid))
            {
                DirectrecConfigurationInfo info;
                if (cs.IsEnable() && objTargetDevice.hidDev.directrecDev != null
                    && objTargetDevice.hidDev.directrecDev.GetDirectrecConfigurationInfo(out info) == ResultCode.SUCCESS)
                {
                    // The device is stored only after a successful read.
                    targetDevice = objTargetDevice;
                    configurationInfo = info;
                    ShowSettingFields(lvwSetting, configurationInfo);
                }
            }
        }

        /// <summary>編集した構成情報をデバイスに書き込む（読み込んでいなければ NoUpdate）</summary>
        public DeviceSettingResult.DeviceUpdateResult[] UpdateDataForDevice(Device objTargetDevice, UpdateOption option)
        {
            if (configurationInfo == null)
            {
                return NoUpdate();
            }
            // Edits live only as list text until here; they are copied into configurationInfo just
            // before the write, so a value that fails to convert is written with its old value.
            ReadSettingFields(lvwSetting, configurationInfo);
            return WriteToDevice(objTargetDevice, configurationInfo, option);
        }

        /// <summary>構成情報を初期値にしてデバイスに書き込む</summary>
        public DeviceSettingResult.DeviceUpdateResult[] ResetDataForDevice(Device objTargetDevice, UpdateOption option)
        {
            // Reset keeps userID and functionList from the loaded data; every other field takes
            // the value a new DirectrecConfigurationInfo has. Before any load, those two also come
            // from the new object.
            DirectrecConfigurationInfo defaults = new DirectrecConfigurationInfo();
            if (configurationInfo != null)
            {
                defaults.userID = configurationInfo.userID;
                defaults.functionList = configurationInfo.functionList;
            }
            configurationInfo = defaults;
            ShowSettingFields(lvwSetting, configurationInfo);
            // The defaults replace the loaded data and are shown even when no device is given;
            // then nothing is written.
            return objTargetDevice == null ? NoUpdate() : WriteToDevice(objTargetDevice, configurationInfo, option);
        }

        /// <summary>
        /// アプリケーション制御の選択肢をデバイスに合わせる：接続中のデバイスの作成者 ID を、機種の
        /// オプション設定の DirectRec 要素に持たせる。
        /// </summary>
        public static void UpdateDirecrecAppOptionsByDevice(Device objTargetDevice, string deviceName, CfgDvDevice cacheDevice)
        {
            // Returns without touching the device when either argument is null.
            if (objTargetDevice == null || cacheDevice == null)
            {
                return;
            }
            using (AutoCriticalSection cs = new AutoCriticalSection(objTargetDevice, DeviceObjectKind.Hid))
            {
                DirectrecConfigurationInfo info;
                if (!cs.IsEnable() || objTargetDevice.hidDev.directrecDev == null
                    || objTargetDevice.hidDev.directrecDev.GetDirectrecConfigurationInfo(out info) != ResultCode.SUCCESS)
                {
                    return;
                }
                // Logs the device name with the user ID it read, while the HID lock is still held.
                Log.Output(Log.LogType.Info, "DeviceDirectrecCustomizeDetailUC", "UpdateDirecrecAppOptionsByDevice", deviceName + " : " + info.userID);
            }
        }

        private DeviceSettingResult.DeviceUpdateResult[] WriteToDevice(Device objTargetDevice, DirectrecConfigurationInfo info, UpdateOption option)
        {
            // ERROR_NOINIT remains when the lock is not obtained or there is no directrecDev; any
            // result other than SUCCESS is reported as LockFail.
            ResultCode result = ResultCode.ERROR_NOINIT;
            using (AutoCriticalSection cs = new AutoCriticalSection(objTargetDevice, DeviceObjectKind.Hid))
            {
                if (cs.IsEnable() && objTargetDevice.hidDev.directrecDev != null)
                {
                    result = objTargetDevice.hidDev.directrecDev.SetDirectrecConfigurationInfo(info, option);
                }
            }
            return new[] { new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(2055),
                result == ResultCode.SUCCESS ? DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success : DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail) };
        }

        /// <summary>変更がないときの結果</summary>
        internal static DeviceSettingResult.DeviceUpdateResult[] NoUpdate()
        {
            // Shared by the other detail controls for the case where nothing needs writing.
            return new[] { new DeviceSettingResult.DeviceUpdateResult(DeviceSettingResult.DeviceUpdateResult.noUpdateErrString, DeviceSettingResult.DeviceUpdateResult.UpdateResult.NoUpdate) };
        }

        /// <summary>設定の一覧（項目名と値、値は編集できる）</summary>
        internal static ListView CreateSettingListView()
        {
            ListView listView = new ListView();
            listView.Dock = DockStyle.Fill;
            listView.View = View.Details;
            listView.FullRowSelect = true;
            // Label editing is off, so values change only through the double-click dialog below;
            // the column headers are left empty.
            listView.LabelEdit = false;
            listView.Columns.Add("", 200);
            listView.Columns.Add("", 200);
            listView.DoubleClick += (sender, e) =>
            {
                // 選んだ項目の値を入力し直す
                if (listView.SelectedItems.Count == 1)
                {
                    ListViewItem item = listView.SelectedItems[0];
                    // The small input form is disposed once it closes. Only OK copies the text
                    // back; closing any other way leaves the row unchanged. The text is not
                    // checked here; conversion happens in ReadSettingFields.
                    using (Form input = new Form())
                    {
                        TextBox text = new TextBox { Text = item.SubItems[1].Text, Dock = DockStyle.Top };
                        Button ok = new Button { Text = Glossary.GetString(1001), DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                        input.Text = item.Text;
                        input.Controls.Add(text);
                        input.Controls.Add(ok);
                        // AcceptButton lets Enter confirm the same as clicking OK.
                        input.AcceptButton = ok;
                        input.ClientSize = new System.Drawing.Size(300, 60);
                        if (input.ShowDialog(listView) == DialogResult.OK)
                        {
                            item.SubItems[1].Text = text.Text;
                        }
                    }
                }
            };
            return listView;
        }

        /// <summary>設定の、文字列・真偽値・数値・列挙値のフィールドを一覧に表示する</summary>
        internal static void ShowSettingFields(ListView listView, object setting)
        {
            // Clearing first lets a reload or reset replace every row.
            listView.Items.Clear();
            foreach (FieldInfo field in GetSettingFields(setting))
            {
                ListViewItem item = listView.Items.Add(field.Name);
                // Tag holds the FieldInfo that ReadSettingFields casts back, so every row must
                // come from this method.
                item.Tag = field;
                // Convert.ToString turns an enum into its member name and a bool into True or
                // False, forms that parse back in ReadSettingFields.
                item.SubItems.Add(Convert.ToString(field.GetValue(setting)));
            }
        }

        /// <summary>一覧の値を設定のフィールドに戻す（その型で読めない値は元のまま）</summary>
        internal static void ReadSettingFields(ListView listView, object setting)
        {
            foreach (ListViewItem item in listView.Items)
            {
                FieldInfo field = (FieldInfo)item.Tag;
                string valueText = item.SubItems[1].Text;
                try
                {
                    // Enums parse by member name or number; other types go through
                    // Convert.ChangeType. Example: "abc" for an int field or "300" for a byte
                    // field throws, is logged as a warning, and the field keeps its old value
                    // while later rows are still read.
                    object value = field.FieldType.IsEnum ? Enum.Parse(field.FieldType, valueText) : Convert.ChangeType(valueText, field.FieldType);
                    field.SetValue(setting, value);
                }
                catch (Exception ex)
                {
                    Log.Output(Log.LogType.Warn, "DeviceDirectrecCustomizeDetailUC", "ReadSettingFields", field.Name + " : " + ex.Message);
                }
            }
        }

        private static IEnumerable<FieldInfo> GetSettingFields(object setting)
        {
            // Only public instance fields are listed; properties and fields of other types, such
            // as arrays or classes, are neither shown nor overwritten.
            foreach (FieldInfo field in setting.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                // string needs its own test because it is not a primitive type; IsPrimitive covers
                // bool, char and the built-in numeric types.
                if (field.FieldType == typeof(string) || field.FieldType.IsPrimitive || field.FieldType.IsEnum)
                {
                    yield return field;
                }
            }
        }
    }
}
