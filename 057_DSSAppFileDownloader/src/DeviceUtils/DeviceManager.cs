/*
 * Tracks the supported removable device found by Windows WM_DEVICECHANGE messages and by a startup
 * scan, and reports changes through AddDeviceEvent and RemoveDeviceEvent. Initialize loads the
 * filter values through RegistryAccesser, and each check builds a new DeviceChecker.DeviceCheck
 * from them. Until Initialize runs, those checks use the defaults false, false and 0. Arrivals go
 * through AddDevice, which keeps at most one registered device. Removals test every registered
 * drive letter against the message. While a counter driven by SetDeviceAddSkip is above zero,
 * supported arrivals are ignored. Both events are raised synchronously on the thread that calls
 * DeviceMessageProc or CheckDeviceAll.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DeviceChecker;

using DSS.UtilityLib;

namespace DSS.App.FileDownloader.DeviceUtils
{
    #region Delegate

    #region 接続デバイス追加イベント

    /// <summary>接続デバイス追加イベント引数</summary>
    public class AddDeviceEventArgs : EventArgs
    {
        public AddDeviceEventArgs(ConnectedDevice device)
        {
            this.AddedDevice = device;
        }

        public ConnectedDevice AddedDevice { get; private set; }
    }

    #endregion

    #region 接続デバイス削除イベント

    /// <summary>接続デバイス削除イベント引数</summary>
    public class RemoveDeviceEventArgs : EventArgs
    {
        readonly List<ConnectedDevice> _removedDevices = null;

        /// <summary>
        /// Stores the caller's list by reference, so RemovedDevices is a read-only view of that
        /// same list and not a copy.
        /// </summary>
        public RemoveDeviceEventArgs(List<ConnectedDevice> devices)
        {
            _removedDevices = devices;
        }

        /// <summary>削除デバイス(リスト)</summary>
        public IReadOnlyList<ConnectedDevice> RemovedDevices
        {
            get { return _removedDevices.AsReadOnly(); }
        }
    }

    #endregion

    #endregion

    public class DeviceManager
    {
        private bool allowOMDevices = false; // OM系デバイスを許可するかどうかのフラグ
        private bool allowOtherDevice = false; // その他デバイスを許可するかどうかのフラグ
        private uint allowVendorID = 0x00000000; // その他デバイスのベンダーIDフィルタ（ここで指定した値をもつデバイスのみ検出する）

        /// <summary>接続デバイス(DriveLetter)リスト</summary>
        private readonly Dictionary<string, ConnectedDevice> connectedDeviceDict = new Dictionary<string, ConnectedDevice>();
        
        /// <summary>デバイス接続時処理スキップカウンタ</summary>
        private int _deviceAddSkipCount = 0;
        /// <summary>
        /// Serializes SetDeviceAddSkip with the skip checks in DeviceMessageProc and
        /// CheckDeviceAll. The registration that follows a passed check runs outside this lock.
        /// </summary>
        private object _deviceAddSkipCountLockObj = new object();

        #region Initialize

        public DeviceManager()
        {
            
        }

        /// <summary>
        /// Can be called again to reload the three filter values. The next DeviceCheck that is
        /// built picks them up.
        /// </summary>
        public void Initialize()
        {
            allowOMDevices = RegistryAccesser.IsEnableOBVOZADevices();
            allowOtherDevice = RegistryAccesser.IsEnableOtherDevice();
            allowVendorID = RegistryAccesser.GetOtherDeviceVID();
        }

        #endregion

        #region Device操作

        /// <summary>
        /// Builds a new list from the dictionary values, so a caller can add or remove devices
        /// while it enumerates the result.
        /// </summary>
        public List<ConnectedDevice> GetDevices()
        {
            return connectedDeviceDict.Select(e => e.Value).ToList();
        }

        /// <summary>
        /// Registers the drive only when nothing is registered yet. As a result, the dictionary
        /// never holds more than one entry and Add never meets a duplicate key. If a device is
        /// already present, isRedisted becomes true, that existing device is returned, and the new
        /// drive's data is dropped. Example: with drive E registered, an arrival for drive F
        /// returns the E device and leaves the dictionary unchanged.
        /// </summary>
        private ConnectedDevice AddDevice(string driveLetter, uint vendorID, uint productID, out bool isRedisted)
        {
            ConnectedDevice retVal = null;

            /* 接続デバイスが存在していたら、ダウンロード中と言える */
            isRedisted = connectedDeviceDict.Any();
            if(isRedisted)
            {
                /* 重複接続時は現存在していたデバイスを渡す。 */
                retVal = connectedDeviceDict.First().Value;
            }
            else
            {
                retVal = new ConnectedDevice(driveLetter, vendorID, productID);
                connectedDeviceDict.Add(driveLetter, retVal);
            }
            return retVal;
        }

        /// <summary>デバイス追加イベント</summary>
        public event EventHandler<AddDeviceEventArgs> AddDeviceEvent;

        private void RaiseAddDeviceEvent(ConnectedDevice device)
        {
            // Copies the delegate to a local before the null test. An unsubscribe on another
            // thread between the test and the call therefore cannot cause a null invocation.
            EventHandler<AddDeviceEventArgs> retVal = this.AddDeviceEvent;
            if (retVal != null)
            {
                AddDeviceEventArgs args = new AddDeviceEventArgs(device);
                retVal(this, args);
            }
        }

        /// <summary>
        /// Letters that are not registered are ignored. No event is raised here; the caller raises
        /// RemoveDeviceEvent once for the whole batch.
        /// </summary>
        private void RemoveDevice(string driveLetter)
        {
            if (connectedDeviceDict.ContainsKey(driveLetter))
            {
                connectedDeviceDict.Remove(driveLetter);
            }
        }

        /// <summary>デバイス削除イベント</summary>
        public event EventHandler<RemoveDeviceEventArgs> RemoveDeviceEvent;

        private void RaiseRemoveDeviceEvent(List<ConnectedDevice> devices)
        {
            // Uses the same local-copy pattern as RaiseAddDeviceEvent.
            EventHandler<RemoveDeviceEventArgs> retVal = this.RemoveDeviceEvent;
            if (retVal != null)
            {
                RemoveDeviceEventArgs args = new RemoveDeviceEventArgs(devices);
                retVal(this, args);
            }
        }

        #endregion

        #region デバイス接続時処理制御

        /// <summary>
        /// デバイス接続コールバック時の処理でのデバイスチェック抑制要求
        /// </summary>
        /// <param name="isDeviceAddSkip"></param>
        public void SetDeviceAddSkip(bool isDeviceAddSkip)
        {
            // Each true call adds one and each false call subtracts one, so calls must be paired.
            // With two overlapping true requests, arrivals stay skipped until both matching false
            // calls have run.
            lock (_deviceAddSkipCountLockObj)
            {
                if (isDeviceAddSkip)
                {
                    Interlocked.Increment(ref _deviceAddSkipCount);
                }
                else
                {
                    Interlocked.Decrement(ref _deviceAddSkipCount);
                }
            }
        }

        #endregion

        /// <summary>
        /// Returns NotProccess with an empty list for any message other than WM_DEVICECHANGE, and
        /// for change codes other than the three handled below. resultConnects is always a new list
        /// holding the arrival's device, the removed devices, or nothing.
        /// </summary>
        public ConnectedResult DeviceMessageProc(ref Message m, out List<ConnectedDevice> resultConnects)
        {
            ConnectedResult retVal = ConnectedResult.NotProccess;
            resultConnects = new List<ConnectedDevice>();

            #region Device

            if (m.Msg == DeviceManagerAPI.WM_DEVICECHANGE)
            {
                // WM_DEVICECHANGE carries its change code in WParam.
                int changedMessage = (int)m.WParam;

                if (changedMessage == DeviceManagerAPI.DBT_DEVICEARRIVAL)
                {
                    /* デバイス接続通知なのでデバイスチェック */
                    DeviceChecker.DeviceCheck deviceChecker =
                        new DeviceChecker.DeviceCheck(allowOMDevices, allowOtherDevice, allowVendorID);

                    string driveLetter = string.Empty;
                    uint vendorID = 0, productID = 0;
                    // A true result means driveLetter, vendorID and productID describe a supported
                    // device to register.
                    if (deviceChecker.FindSupportDeviceFromMessage(m, ref driveLetter, ref vendorID, ref productID))
                    {
                        lock (_deviceAddSkipCountLockObj)
                        {
                            // A skipped arrival is neither registered nor announced, and
                            // resultConnects comes back empty. The device stays untracked until a
                            // later arrival message or CheckDeviceAll finds it.
                            if(_deviceAddSkipCount > 0)
                            {
                                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), $"サポート対象デバイスが接続されましたが処理中のため、追加処理がスキップされます");
                                return ConnectedResult.SkipConnectedSupportDevice;
                            }
                        }

                        ConnectedDevice device = AddDevice(driveLetter, vendorID, productID, out bool isRedisted);
                        // When isRedisted is true, this is the already registered device rather
                        // than the one that just arrived. The result is still
                        // ConnectedSupportDevice.
                        resultConnects.Add(device);

                        // サポート機材が接続されたとき
                        retVal = ConnectedResult.ConnectedSupportDevice;

                        // AddDeviceEvent fires only for a fresh registration, never for an arrival
                        // while a device is already held.
                        if (!isRedisted)
                        {
                            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), $"サポート対象デバイスが追加されました[ドライブ{device.DriveLetter}]");
                            RaiseAddDeviceEvent(device);
                        }
                        else
                        {
                            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), $"サポート対象デバイスが接続されましたがダウンロード対象デバイスが既に登録されています[ダウンロード対象ドライブ{device.DriveLetter}]");
                        }
                    }
                    else
                    {
                        // サポート外機材が接続されたとき
                        DebugLogWritter.Info(MethodBase.GetCurrentMethod(), $"サポート対象外デバイスが接続されました");
                        retVal = ConnectedResult.ConnectedUnsupportDevice;
                    }
                }
                else if (changedMessage == DeviceManagerAPI.DBT_DEVNODES_CHANGED)
                {
                    // OSが持つハードウェアの構成が変更されたとき
                    /* このメッセージは常時飛んでくるため無視 */
                    retVal = ConnectedResult.DeviceNodeChanged;
                }
                else if (changedMessage == DeviceManagerAPI.DBT_DEVICEREMOVECOMPLETE)
                {
                    // デバイスが取り外されたとき
                    DeviceChecker.DeviceCheck deviceChecker =
                        new DeviceChecker.DeviceCheck(allowOMDevices, allowOtherDevice, allowVendorID);
                    // Enumerates the snapshot returned by GetDevices, so calling RemoveDevice
                    // inside the loop does not alter the collection being iterated.
                    foreach (var connectDevice in this.GetDevices())
                    {
                        // Each registered drive letter is matched against the removal message, and
                        // every match is collected.
                        if (deviceChecker.IsRemoveDevice(m, connectDevice.DriveLetter))
                        {
                            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), $"サポート対象デバイスが外されました[ドライブ{connectDevice.DriveLetter}]");
                            this.RemoveDevice(connectDevice.DriveLetter);
                            resultConnects.Add(connectDevice);
                        }
                    }

                    // The event receives the same list instance that is handed back through
                    // resultConnects.
                    if (resultConnects.Any())
                    {
                        retVal = ConnectedResult.DisconnectedUnsupportDevice;
                        RaiseRemoveDeviceEvent(resultConnects);
                    }
                    else
                    {
                        // デバイスが外されたが外されたデバイスが対象デバイスではない   
                        DebugLogWritter.Info(MethodBase.GetCurrentMethod(), $"デバイスが外されました");

                        retVal = ConnectedResult.DisconnectedUnsupportDevice;
                    }
                }
            }

            #endregion

            /* 以外は未処理なので無視 */

            return retVal;
        }

        /// <summary>
        /// 起動時デバイスチェックメソッド
        /// </summary>
        public void CheckDeviceAll()
        {
            /* 全デバイス(ドライブ)チェック */
            DeviceChecker.DeviceCheck deviceChecker =
                new DeviceChecker.DeviceCheck(allowOMDevices, allowOtherDevice, allowVendorID);
            // availableItems is passed unchanged to FindSupportDevice.
            uint availableItems = deviceChecker.GetRemovableDrives();
            /* サポート対象デバイスを探す */
            string driveLetter = string.Empty;
            uint vendorID = 0, productID = 0;
            // Unlike DeviceMessageProc, this returns nothing to its caller. The outcome shows only
            // through AddDeviceEvent and the log.
            if (deviceChecker.FindSupportDevice(availableItems, ref driveLetter, ref vendorID, ref productID))
            {
                lock (_deviceAddSkipCountLockObj)
                {
                    // Same skip rule as for arrival messages: while the counter is above zero, the
                    // found device is left unregistered.
                    if (_deviceAddSkipCount > 0)
                    {
                        DebugLogWritter.Info(MethodBase.GetCurrentMethod(), $"サポート対象デバイスが接続されましたが処理中のため、追加処理がスキップされます");
                        return;
                    }
                }

                ConnectedDevice device = this.AddDevice(driveLetter, vendorID, productID, out bool isRedisted);

                if (!isRedisted)
                {
                    DebugLogWritter.Info(MethodBase.GetCurrentMethod(), $"サポート対象デバイスが追加されました[ドライブ{device.DriveLetter}]");
                    this.RaiseAddDeviceEvent(device);
                }
                else
                {
                    DebugLogWritter.Info(MethodBase.GetCurrentMethod(), $"サポート対象デバイスが接続されましたがダウンロード対象デバイスが既に登録されています[ダウンロード対象ドライブ{device.DriveLetter}]");
                }
            }
            else
            {
                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), $"サポート対象デバイスは接続されていません");
            }
        }
    }
}
