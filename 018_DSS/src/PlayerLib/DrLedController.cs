/*
 * Drives a recorder's indicator LED by handing each change request to a single BackgroundWorker,
 * so only one change runs at a time. ChangeDrLed checks the device and the requested state, waits
 * up to about one second for a running request to finish, then starts the worker with the device
 * and state. The worker skips a request that repeats the state already applied to the same lit
 * device; otherwise it calls ChangeLed under the device's audio lock and records the new state and
 * lit device in fields that ChangeDrLed also reads. GetTargetDevice finds a recorder by its
 * microphone name, and Dispose waits for the worker before releasing it.
 */
using DSS.DeviceOperation;
using System;
using System.ComponentModel;
using System.Reflection;

namespace DSS.PlayerLib
{
    /// <summary>
    /// 録音機インジケータ制御クラス
    /// </summary>
    internal class DrLedController
    {
        /// <summary>
        /// 最後にインジケータ制御要求が出たデバイス
        /// </summary>
        private Device lightingDevice = null;

        /// <summary>
        /// 現在のインジケータ状態
        /// </summary>
        private DrLedConditionType currentCondition;

        /// <summary>
        /// インジケータ制御要求の排他用オブジェクト
        /// </summary>
        private BackgroundWorker bgWorker = null;

        /// <summary>
        /// The worker is created once and reused for every request, so a new request can start only
        /// after IsBusy has cleared.
        /// </summary>
        public DrLedController()
        {
            bgWorker = new BackgroundWorker();
            bgWorker.DoWork += this.bgWorker_DoWork;
            bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorker_RunWorkerCompleted);
        }
        /// <summary>
        /// 録音機インジケータ制御を行う
        /// </summary>
        /// <param name="device">対象デバイス</param>
        /// <param name="conditionType">点灯状態を示す状態種別</param>
        protected ResultCode ChangeDrLed(Device device, DrLedConditionType conditionType)
        {
            // A null device is rejected before the worker is touched.
            if (device == null)
            {
                return ResultCode.DRLED_PARAM_CONTROLOBJ_ERROR;
            }

            // Undefined is not a real indicator state, so it is refused rather than sent to the
            // device.
            if (conditionType == DrLedConditionType.Undefined)
            {
                // インジケータ状態コードが不正
                return ResultCode.DRLED_CONTROL_TYPE_ERROR;
            }

            // 接続デバイスに対し、オプション設定チェック
            if (!device.DeviceDetailType.HasFlag(MinozaDeviceDetailType.DrLed))
            {
                // Devices whose detail flags lack DrLed never get a request queued.
                return ResultCode.DRLED_NOT_SUPPORT_OPTION;
            }

            // Skips a repeated off request only when no request is running, nothing is lit and the
            // last state applied was already off; any other request is queued to the worker.
            if ((this.bgWorker == null || !this.bgWorker.IsBusy) && lightingDevice == null && currentCondition == DrLedConditionType.Off && currentCondition == conditionType)
            {
                // 消灯中の録音機が、再度消灯
                return ResultCode.SUCCESS;
            }

            // DoWork receives only e.Argument, so the device and state travel together in this
            // object.
            LedControlInfo runInfo = new LedControlInfo()
            {
                TargetDevice = device,
                Condition = conditionType
            };
            if (this.bgWorker != null)
            {
                // Polls IsBusy against a 1000 ms limit from startTime; if the previous change is
                // still running at 1000 ms, the new request is dropped and a timeout is returned.
                DateTime startTime = DateTime.Now;
                while (this.bgWorker.IsBusy)
                {
                    if ((DateTime.Now - startTime).TotalMilliseconds >= 1000)
                    {
                        return ResultCode.DRLED_CONTROL_TIMEOUT;
                    }
                    // Pumping Windows Forms messages keeps the calling UI thread responsive while
                    // it waits.
                    System.Windows.Forms.Application.DoEvents();
                }
                // RunWorkerAsync throws when the worker is busy, which the loop above rules out
                // before this call.
                this.bgWorker.RunWorkerAsync(runInfo);
            }

            // SUCCESS means the request was queued, not applied; after Dispose, with bgWorker
            // null, it is returned without any work.
            return ResultCode.SUCCESS;
        }

        /// <summary>
        /// 解放処理
        /// </summary>
        internal void Dispose()
        {
            if (this.bgWorker != null)
            {
                // Unlike ChangeDrLed, this wait has no time limit.
                while (this.bgWorker.IsBusy)
                {
                    System.Windows.Forms.Application.DoEvents();
                }
                this.bgWorker.Dispose();
                // With the field null, later ChangeDrLed calls queue nothing.
                this.bgWorker = null;
                PlayerLog.Info(MethodBase.GetCurrentMethod(), "解放終了");
            }
        }

        /// <summary>
        /// デバイスのインジケータ制御を行う
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">制御情報</param>
        private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                LedControlInfo ledCtrlInfo = (LedControlInfo)e.Argument;

                bool isOwnControlled = false;
                // If the lit device's lock is not enabled, isOwnControlled stays false and the
                // request is applied anyway.
                if (lightingDevice != null)
                {
                    using (AutoCriticalSection autoCS = new AutoCriticalSection(lightingDevice))
                    {
                        if (autoCS.IsEnable())
                        {
                            isOwnControlled = lightingDevice.Equals(ledCtrlInfo.TargetDevice);
                        }
                    }
                }
                // For example, if device A is lit in state X and another X request for A arrives,
                // nothing is sent to the device.
                if (isOwnControlled && ledCtrlInfo.Condition == currentCondition)
                {
                    return;
                }

                // Requests for a device without an audio device object leave the recorded state
                // unchanged.
                if (ledCtrlInfo.TargetDevice != null && ledCtrlInfo.TargetDevice.audioDev != null)
                {
                    // LED制御実行
                    using (AutoCriticalSection autoCS = new AutoCriticalSection(ledCtrlInfo.TargetDevice, DeviceObjectKind.AudioDeviceObject))
                    {
                        if (autoCS.IsEnable())
                        {
                            ledCtrlInfo.TargetDevice.ChangeLed(ledCtrlInfo.Condition);
                        }
                    }
                    // The state is recorded even when the lock was not enabled and ChangeLed was
                    // not called.
                    currentCondition = ledCtrlInfo.Condition;
                    // Clearing lightingDevice on Off lets ChangeDrLed skip a later repeated Off
                    // request.
                    if (currentCondition == DrLedConditionType.Off)
                    {
                        lightingDevice = null;
                    }
                    else
                    {
                        lightingDevice = ledCtrlInfo.TargetDevice;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 音声デバイス名に対応する録音機デバイスを取得する
        /// </summary>
        protected Device GetTargetDevice(string audioDeviceName)
        {
            DeviceController ctrl = DeviceController.GetInstance(false);
            Device[] devices;
            ctrl.GetDeviceList(out devices);

            string micName;

            // Devices whose lock is not enabled are skipped; the first device whose microphone
            // name exactly equals audioDeviceName wins.
            foreach (Device device in devices)
            {
                using (AutoCriticalSection autoCS = new AutoCriticalSection(device))
                {
                    if (!autoCS.IsEnable())
                    {
                        continue;
                    }

                    if ((ResultCode)device.GetMicrophone(out micName) == ResultCode.SUCCESS && !string.IsNullOrEmpty(micName) && micName == audioDeviceName)
                    {
                        return device;
                    }
                }
            }
            // Null when no device matches or the list is empty.
            return null;
        }

        private void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        /// <summary>
        /// Argument object passed from ChangeDrLed to bgWorker_DoWork.
        /// </summary>
        private class LedControlInfo
        {
            public Device TargetDevice { get; set; }
            public DrLedConditionType Condition { get; set; }
        }
    }
}
