/*
 * Drives the LED of one audio device at a time from static state: lightingDevice remembers the
 * device last lit and currentCondition its LED condition. Lighting and LightOff store a requested
 * setting under lockSetting and start a thread to apply it, while LightRelease applies it on the
 * calling thread. LedLightingProc serializes the work under lockThread and consumes the pending
 * setting by nulling its device name. When several requests pile up, the first thread to run
 * applies the most recent one and the others find nothing to do.
 */
using System;
using System.Threading;
using DSS.DeviceOperation;

namespace DSS.PlayerLib
{
    /// <summary>
    /// LED lighting proc
    /// </summary>
    internal class LedLighting
    {
        private static Device lightingDevice = null;
        private static LEDSwitchCondition currentCondition = LEDSwitchCondition.None;
        /// <summary>
        /// Being a struct, the copy taken in LedLightingProc is a snapshot that later requests
        /// cannot change. A null DeviceName means no request is pending, an empty one means switch
        /// off, and any other value names the device to light.
        /// </summary>
        private struct LedSetting
        {
            private string deviceName;
            private bool microphone;
            private LEDSwitchCondition condition;
            public string DeviceName
            {
                get { return deviceName; }
                set { deviceName = value; }
            }
            public bool Microphone
            {
                get { return microphone; }
                set { microphone = value; }
            }
            public LEDSwitchCondition Condition
            {
                get { return condition; }
                set { condition = value; }
            }
        }
        private static LedSetting ledSetting = new LedSetting();

        /// <summary>
        /// lockThread is taken outside lockSetting wherever both are held. lockSetting only guards
        /// the short writes and the read-and-clear of ledSetting.
        /// </summary>
        private static object lockThread = new object();
        private static object lockSetting = new object();

        /// <summary>
        /// Constructor
        /// </summary>
        private LedLighting()
        {
        }

        #region one action procedure
        /// <summary>
        /// Set LED lighting on target device
        /// </summary>
        /// <param name="deviceName">device name</param>
        /// <param name="microphone">microphone/speaker flag (true:microphone, false:speaker)</param>
        /// <param name="condition">LED lighting condition</param>
        /// <returns>result code</returns>
        public static ResultCode Lighting(string deviceName, bool microphone, LEDSwitchCondition condition)
        {
            if (deviceName == null)
            {
                return ResultCode.Error_InvalidArgumentValue;
            }
            // Max is not accepted as a condition.
            if (condition == LEDSwitchCondition.Max)
            {
                return ResultCode.Error_UnknownArguments;
            }

            // Only names for which DeviceController.IsMinozaAudio returns true are accepted; other
            // names return Error_NotAvailable without touching the LED.
            if (DeviceController.IsMinozaAudio(deviceName) == false)
            {
                return ResultCode.Error_NotAvailable;
            }          

            // Overwrites any request not yet applied, so only the latest one counts.
            lock (lockSetting)
            {
                ledSetting.DeviceName = deviceName;
                ledSetting.Microphone = microphone;
                ledSetting.Condition = condition;
            }

            // The thread is a foreground thread with default settings, and Lighting returns before
            // the LED has changed.
            Thread thread = new Thread(new ThreadStart(LedLightingProc));
            thread.Start();

            return ResultCode.NoError;
        }

        /// <summary>
        /// LED lighting off
        /// </summary>
        /// <returns>result code</returns>
        public static ResultCode LightOff()
        {
            lock (lockSetting)
            {
                // An empty name with condition None asks LedLightingProc to switch the current
                // device's LED off.
                ledSetting.DeviceName = string.Empty;
                ledSetting.Microphone = false;
                ledSetting.Condition = LEDSwitchCondition.None;
            }

            Thread thread = new Thread(new ThreadStart(LedLightingProc));
            thread.Start();

            return ResultCode.NoError;
        }

        /// <summary>
        /// Controll LED lighting on current device
        /// </summary>
        /// <returns></returns>
        public static ResultCode LightRelease()
        {
            lock (lockSetting)
            {
                ledSetting.DeviceName = string.Empty;
                ledSetting.Microphone = false;
                ledSetting.Condition = LEDSwitchCondition.None;
            }

            // Running the procedure while holding lockThread makes LightRelease wait for any run
            // in progress and return only after the off request is applied. The procedure takes
            // lockThread again, which Monitor allows on the same thread.
            lock (lockThread)
            {
                LedLightingProc();
            }

            return ResultCode.NoError;
        }

        /// <summary>
        /// thread procedure, this procedure controlls LED lighting on the target device.
        /// </summary>
        private static void LedLightingProc()
        {
            LedLighting.LedSetting setting;
            Device devOld;
            Device devNew;
            DeviceController controller;
            Device[] devList = null;
            string tmpName = null;
            ResultCode res;

            lock (lockThread)
            {
                lock (lockSetting)
                {
                    setting = ledSetting;
                    // Clearing the name marks the request as consumed, so threads started for
                    // requests this snapshot already covers return at the null check.
                    ledSetting.DeviceName = null;
                }

                // Check argument
                if (setting.DeviceName == null)
                {
                    return;
                }

                devOld = lightingDevice;
                devNew = null;

                // lightingDevice is cleared first and set again only after a successful call, so a
                // failure or exception leaves no device recorded.
                lightingDevice = null;

                // LightOff and LightRelease request None, so a successful call switches the old
                // LED off and leaves lightingDevice null. When there is no old device or the call
                // fails, currentCondition is also reset to None.
                if (setting.DeviceName.Length == 0)
                {
                    // Lighting off
                    if (devOld != null && devOld.audioDev != null && (ResultCode)devOld.audioDev.SetLEDSwitchCondition(setting.Condition) == ResultCode.NoError)
                    {
                        if (setting.Condition != LEDSwitchCondition.None)
                        {
                            lightingDevice = devOld;
                        }
                        currentCondition = setting.Condition;
                    }
                    if (lightingDevice == null)
                    {
                        currentCondition = LEDSwitchCondition.None;
                    }
                }
                else
                {
                    // Lighting on
                    if (devOld != null || setting.Condition != LEDSwitchCondition.None)
                    {
                        try
                        {
                            // Get device object
                            controller = DeviceController.GetInstance();
                            if (controller != null)
                            {
                                controller.GetDeviceList(out devList);
                            }
                            else
                            {
                                devList = new Device[0];
                            }
                            // Each device is asked for its microphone or speaker name according to
                            // the flag. The first device whose name equals the requested name
                            // exactly is used.
                            for (int i = 0; i < devList.Length; i++)
                            {
                                res = ResultCode.Error_DeviceDecision;
                                if (setting.Microphone == true)
                                {
                                    res = (ResultCode)devList[i].GetMicrophone(out tmpName);
                                }
                                else
                                {
                                    res = (ResultCode)devList[i].GetSpeaker(out tmpName);
                                }

                                if (res == ResultCode.NoError && tmpName != null && tmpName == setting.DeviceName)
                                {
                                    devNew = devList[i];
                                    break;
                                }
                            }
                            // For the device already lit, the hardware is called only when the
                            // condition changes; with the same condition the device is just
                            // recorded again.
                            if (devOld != null && devNew != null && devOld.Equals(devNew))
                            {
                                // Skip process in case of no change in device
                                if (setting.Condition != currentCondition)
                                {
                                    if (devNew.audioDev != null && (ResultCode)devNew.audioDev.SetLEDSwitchCondition(setting.Condition) == ResultCode.NoError)
                                    {
                                        if (setting.Condition != LEDSwitchCondition.None)
                                        {
                                            lightingDevice = devNew;
                                        }
                                        currentCondition = setting.Condition;
                                    }
                                    else
                                    {
                                        // After a failed change the device stays unrecorded and
                                        // currentCondition becomes None.
                                        currentCondition = LEDSwitchCondition.None;
                                    }
                                }
                                else
                                {
                                    lightingDevice = devNew;
                                }
                            }
                            else
                            {
                                // When the target device changed or was not found, the old LED is
                                // switched off first and that result is ignored. The new device is
                                // recorded only when its call succeeds, so an unmatched name
                                // leaves nothing lit.
                                if (devOld != null && devOld.audioDev != null)
                                {
                                    // Lighting off in case of previous device exist
                                    devOld.audioDev.SetLEDSwitchCondition(LEDSwitchCondition.None);
                                }
                                if (devNew != null && devNew.audioDev != null && (ResultCode)devNew.audioDev.SetLEDSwitchCondition(setting.Condition) == ResultCode.NoError)
                                {
                                    // Lighting on
                                    lightingDevice = devNew;
                                    currentCondition = setting.Condition;
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }
        #endregion
    }
}
