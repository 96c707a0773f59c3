/*
 * Sets the D&R lamp state of the device behind a microphone name through the base class's
 * ChangeDrLed. Either it sets a condition at once, or it sets a first condition and arms a
 * one-shot System.Timers.Timer that applies a second condition after a delay. timerLocker
 * serialises arming, cancelling and the timer callback, and every new request cancels any pending
 * delayed change first.
 */
using System.Threading;
using DSS.DeviceOperation;
using DSS.FileOperationLib;
using DSS.UtilityLib;

namespace DSS.PlayerLib
{
    /// <summary>
    ///  D&amp;Rランプのアプリケーション制御クラス
    /// </summary>
    internal class RecMicLedController : DrLedController
    {
        /// <summary>
        /// device and elapsedLEDCondition hold the target and condition for the pending delayed
        /// change; they are only meaningful while timer is armed.
        /// </summary>
        private Device device;
        private System.Timers.Timer timer;
        private DrLedConditionType elapsedLEDCondition;
        private object timerLocker = new object();

        internal RecMicLedController()
        { }

        /// <summary>
        /// Callers hold timerLocker; AutoReset is false, so the condition is applied once and the
        /// timer then closes itself.
        /// </summary>
        private void StartTimer(Device device, DrLedConditionType condition, int milliSec)
        {
            this.device = device;
            this.elapsedLEDCondition = condition;

            this.timer = new System.Timers.Timer(milliSec);
            this.timer.Elapsed += ElapsedChangeLEDCondition;
            this.timer.AutoReset = false;
            this.timer.Start();
        }

        /// <summary>
        /// The null check and the reset to null let this run repeatedly, for example from
        /// cancellation, the callback and Dispose.
        /// </summary>
        private void CloseTimer()
        {
            if (this.timer != null)
            {
                this.timer.Stop();
                this.timer.Close();
                this.timer.Dispose();
                this.timer = null;
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread; the lock keeps it from overlapping with a new request that
        /// is cancelling or re-arming the timer.
        /// </summary>
        private void ElapsedChangeLEDCondition(object sender, System.Timers.ElapsedEventArgs e)
        {
            lock (timerLocker)
            {
                this.ChangeDrLed(device, elapsedLEDCondition);
                this.CloseTimer();
            }
        }

        /// <summary>
        /// Rejects names that IsMinozaAudio refuses with IllegalDevice, and names with no matching
        /// device with DeviceNotExist; any pending delayed change is cancelled, so it cannot
        /// overwrite this condition.
        /// </summary>
        internal ResultCode ChangeLEDCondition(string micDeviceName, DrLedConditionType condition)
        {
            if (!DeviceController.IsMinozaAudio(micDeviceName))
                return ResultCode.IllegalDevice;

            Device drLedDevice = this.GetTargetDevice(micDeviceName);
            if (drLedDevice == null)
                return ResultCode.DeviceNotExist;

            lock (timerLocker)
            {
                this.CloseTimer();
            }

            return this.ChangeDrLed(drLedDevice, condition);
        }

        internal ResultCode ChangeLEDCondition(string micDeviceName, DrLedConditionType firstCondition, DrLedConditionType elapsedCondition, int milliSec)
        {
            if (!DeviceController.IsMinozaAudio(micDeviceName))
                return ResultCode.IllegalDevice;

            //対象デバイスは、取得できないものは(RecmicやIMやD&Rランプのないデバイスなど)処理しない
            Device drLedDevice = this.GetTargetDevice(micDeviceName);
            if (drLedDevice == null)
                return ResultCode.DeviceNotExist;

            // Devices with the DR20D flag refuse the recording-standby and recording first
            // conditions with IllegalDevice, before any pending timer is touched.
            if (drLedDevice.DeviceDetailType.HasFlag(MinozaDeviceDetailType.DR20D) &&
                (firstCondition == DrLedConditionType.SetRecordingStandbyCondition ||
                 firstCondition == DrLedConditionType.SetRecordingCondition))
                return ResultCode.IllegalDevice;

            lock (timerLocker)
            {
                this.CloseTimer();

                ResultCode result = this.ChangeDrLed(drLedDevice, firstCondition);

                // The timer is armed even when the first change did not succeed; the result of
                // that first change is returned.
                this.StartTimer(drLedDevice, elapsedCondition, milliSec);

                return result;
            }
        }

        /// <summary>
        /// The pending timer is stopped under the lock before the base class is disposed.
        /// </summary>
        internal void Dispose()
        {
            lock (timerLocker)
            {
                this.CloseTimer();
            }

            base.Dispose();
        }
    }
}
