/*
 * Wraps one audio-device interop object and exposes microphone-sensitivity and LED control over
 * it, returning ResultCode values rather than throwing. Each public getter or setter first rejects
 * a null device and checks the SupportAudioFunction flags given at construction. It then branches
 * on the live device's DeviceType and casts to the DVR or RM interface before touching its
 * properties; interop exceptions are caught, logged and turned into ResultCode.EXCEPTION. Private
 * converters translate between this library's enums and the interop enums in both directions. The
 * LED-condition methods pick a color and switch state for each LED from a condition, write the
 * LEDs in turn and stop at the first failure.
 */
using System;

using System.Runtime.InteropServices;

namespace DSS.DeviceOperation
{
    /// ----------------------------------------------------------------------------
    /// <summary>
    /// AudioDevice class has control of AudioRecoderDevice.
    /// </summary>
    /// ----------------------------------------------------------------------------
    public partial class AudioDevice
    {
        // ioaDevice
        private interop.SoltaRel.IOADevice ioaDevice;

        // device type
        private DeviceTypeKind deviceType;

        // support audio function
        private SupportAudioFunction supportInfo;

        // reference count that decides whether this instance can be removed.
        private ObjectExclusion objectexclusion = new ObjectExclusion();

        /// <summary>
        /// Stores the given objects as they are with no validation; a null device is tolerated here
        /// and rejected later on each call.
        /// </summary>
        internal AudioDevice(interop.SoltaRel.IOADevice ioaDevice, DeviceTypeKind type, SupportAudioFunction support)
        {
            this.ioaDevice = ioaDevice;
            this.deviceType = type;
            this.supportInfo = support;
        }

        /// <summary>
        /// This method and the two below only forward to the ObjectExclusion counter and return its
        /// result unchanged.
        /// </summary>
        internal bool CanRemove()
        {
            return this.objectexclusion.CanRemove();
        }

        internal int IncrementRef()
        {
            return this.objectexclusion.IncrementRef();
        }

        internal int DecrementRef()
        {
            return this.objectexclusion.DecrementRef();
        }

        private static AudioRecSense GetMicrophoneSensitivity(interop.SoltaRel.IOADvrDevice dvr)
        {
            // Reads the DVR's sensitivity through Device.CatchAudioSdkReturnCode, narrows it to a
            // byte and maps it with ToAudioRecSense.
            byte val = Device.CatchAudioSdkReturnCode(
                () =>
                {
                    return (byte)dvr.MicrophoneSensitivity;
                });
            return ToAudioRecSense(val);
        }

        /// <summary>
        /// Same read against the RM interface; overload resolution picks this one from the cast
        /// done in GetMicSense.
        /// </summary>
        private static AudioRecSense GetMicrophoneSensitivity(interop.SoltaRel.IOARmDevice recMic)
        {
            byte val = Device.CatchAudioSdkReturnCode(
                () =>
                {
                    return (byte)recMic.MicrophoneSensitivity;
                });
            return ToAudioRecSense(val);
        }

        /// <summary>
        /// Returns the raw LED control mode byte unmapped; SetLEDSwitchCondition casts it straight
        /// to LEDControlMode, so the numeric values of the two enums are taken to line up.
        /// </summary>
        private static byte GetLEDControlMode(interop.SoltaRel.IOADvrDevice dvr)
        {
            byte val = Device.CatchAudioSdkReturnCode(
                () =>
                {
                    return (byte)dvr.LEDControlMode;
                });
            return val;
        }

        /// <summary>
        /// RM counterpart of the DVR LED-mode read, also returning the raw byte without mapping.
        /// </summary>
        private static byte GetLEDControlMode(interop.SoltaRel.IOARmDevice recMic)
        {
            byte val = Device.CatchAudioSdkReturnCode(
                () =>
                {
                    return (byte)recMic.LEDControlMode;
                });
            return val;
        }

        /// ------------------------------------------------------------------------
        /// <summary>
        /// GetMicSense
        /// </summary>
        /// ------------------------------------------------------------------------
        public ResultCode GetMicSense(out AudioRecSense micSense)
        {
            System.Reflection.MethodBase method = System.Reflection.MethodBase.GetCurrentMethod();

            // Set before any check, so every early return, including the error paths, leaves the
            // out value as Unknown.
            micSense = AudioRecSense.Unknown;

            if (this.ioaDevice == null)
            {
                Logger.LogError(method, "this.ioaDevice == null");
                return ResultCode.INVALID_PARAM;
            }

            try
            {
                // Reading requires the MicSenseDefault flag; without it the call returns before
                // any interop access.
                if ((this.supportInfo & SupportAudioFunction.MicSenseDefault) != SupportAudioFunction.MicSenseDefault)
                {
                    return ResultCode.UNSUPPORTED_FUNCTION_DEVICE;
                }
                // The type comes from the live device rather than the deviceType field, and it
                // decides which interface cast is made.
                if (ioaDevice.DeviceType == interop.SoltaRel.oaDeviceType.OA_DEVICE_DVR)
                {
                    interop.SoltaRel.IOADvrDevice dvr = (interop.SoltaRel.IOADvrDevice)ioaDevice;
                    micSense = AudioDevice.GetMicrophoneSensitivity(dvr);
                }
                else if (ioaDevice.DeviceType == interop.SoltaRel.oaDeviceType.OA_DEVICE_RM)
                {
                    interop.SoltaRel.IOARmDevice recMic = (interop.SoltaRel.IOARmDevice)ioaDevice;
                    micSense = AudioDevice.GetMicrophoneSensitivity(recMic);
                }
                else
                {
                    // Device types other than DVR and RM are reported as INVALID_PARAM here,
                    // whereas the setters return UNSUPPORTED_FUNCTION_DEVICE for the same case.
                    Logger.LogError(method, "Invalid DeviceType=[{0}]", ioaDevice.DeviceType.ToString());
                    return ResultCode.INVALID_PARAM;
                }
                return ResultCode.OK;
            }
            catch (System.Exception ex)
            {
                // Any exception from the interop calls, including a failed cast, is logged and
                // mapped to EXCEPTION, with micSense left as Unknown.
                Logger.LogError(method, ex);
                return ResultCode.EXCEPTION;
            }
        }

        /// <summary>
        /// Maps the device's sensitivity byte to AudioRecSense: 1, 2, 4 and 8 map one to one, both
        /// 16 and 32 collapse to VoiceRecognitionOrCloseTalk, 0 is Unknown, and any other value,
        /// such as 3, becomes UnSupport. The mapping is lossy, since 16 and 32 cannot be told apart
        /// afterwards.
        /// </summary>
        private static AudioRecSense ToAudioRecSense(byte value)
        {
            switch (value)
            {
                case 1:
                    return AudioRecSense.Dictation;
                case 2:
                    return AudioRecSense.Conference;
                case 4:
                    return AudioRecSense.Variable;
                case 16:
                case 32:
                    return AudioRecSense.VoiceRecognitionOrCloseTalk;
                case 8:
                    return AudioRecSense.Lecture;
                case 0:
                    return AudioRecSense.Unknown;
                default:
                    return AudioRecSense.UnSupport;
            }
        }

        /// ------------------------------------------------------------------------
        /// <summary>
        /// SetMicSense
        /// </summary>
        /// ------------------------------------------------------------------------
        public ResultCode SetMicSense(AudioRecSense micSense)
        {
            System.Reflection.MethodBase method = System.Reflection.MethodBase.GetCurrentMethod();

            if (this.ioaDevice == null)
            {
                Logger.LogError(method, "this.ioaDevice == null");
                return ResultCode.INVALID_PARAM;
            }

            // Unlike in GetMicSense, these checks sit outside the try block, so the early returns
            // happen without touching the device.
            if ((this.supportInfo & SupportAudioFunction.MicSenseDefault) != SupportAudioFunction.MicSenseDefault)
            {
                return ResultCode.UNSUPPORTED_FUNCTION_DEVICE;
            }

            // On a MinozaDirectrec device that lacks the MicSenseVoiceRecog flag, only a
            // VoiceRecognitionOrCloseTalk request is refused. For example, Dictation on such a
            // device still continues to the write below.
            if (deviceType == DeviceTypeKind.MinozaDirectrec &&
                (supportInfo & SupportAudioFunction.MicSenseVoiceRecog) != SupportAudioFunction.MicSenseVoiceRecog &&
                micSense == AudioRecSense.VoiceRecognitionOrCloseTalk)
            {
                return ResultCode.NOT_SUPPORT_THIS_DEVICE_FEATURE;
            }
            try
            {
                interop.SoltaRel.oaDeviceType devType = ioaDevice.DeviceType;
                if (devType == interop.SoltaRel.oaDeviceType.OA_DEVICE_DVR)
                {
                    interop.SoltaRel.IOADvrDevice dvr = (interop.SoltaRel.IOADvrDevice)ioaDevice;
                    // The converter needs the interop device type because one AudioRecSense value
                    // maps to different interop values on DVR and RM.
                    dvr.MicrophoneSensitivity = ToOaMicrophoneSensitivity(micSense, devType);
                }
                else if (devType == interop.SoltaRel.oaDeviceType.OA_DEVICE_RM)
                {
                    interop.SoltaRel.IOARmDevice recMic = (interop.SoltaRel.IOARmDevice)ioaDevice;
                    recMic.MicrophoneSensitivity = ToOaMicrophoneSensitivity(micSense, devType);
                }
                else
                {
                    Logger.LogError(method, "Invalid DeviceType=[{0}]", ioaDevice.DeviceType.ToString());
                    return ResultCode.UNSUPPORTED_FUNCTION_DEVICE;
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions that ToOaMicrophoneSensitivity throws for unmappable values, such as
                // UnSupport, also arrive here and become EXCEPTION rather than INVALID_PARAM.
                Logger.LogError(method, ex);
                return ResultCode.EXCEPTION;
            }
            return ResultCode.OK;
        }

        /// <summary>
        /// Converts AudioRecSense to the interop sensitivity; VoiceRecognitionOrCloseTalk becomes
        /// CLOSETALK on a DVR and VOICERECOGNITION on an RM. A value with no case, or that value on
        /// any other device type, throws instead of returning a default.
        /// </summary>
        private static interop.SoltaRel.oaMicrophoneSensitivity ToOaMicrophoneSensitivity(AudioRecSense value,
            interop.SoltaRel.oaDeviceType deviceType)
        {
            switch(value)
            {
                case AudioRecSense.Dictation:
                    return interop.SoltaRel.oaMicrophoneSensitivity.OA_MICSENSE_DICTATION;
                case AudioRecSense.Conference:
                    return interop.SoltaRel.oaMicrophoneSensitivity.OA_MICSENSE_CONFERENCE;
                case AudioRecSense.Variable:
                    return interop.SoltaRel.oaMicrophoneSensitivity.OA_MICSENSE_VARIABLE;
                case AudioRecSense.VoiceRecognitionOrCloseTalk:
                    {
                        if (deviceType == interop.SoltaRel.oaDeviceType.OA_DEVICE_DVR)
                        {
                            return interop.SoltaRel.oaMicrophoneSensitivity.OA_MICSENSE_CLOSETALK;
                        }
                        else if (deviceType == interop.SoltaRel.oaDeviceType.OA_DEVICE_RM)
                        {
                            return interop.SoltaRel.oaMicrophoneSensitivity.OA_MICSENSE_VOICERECOGNITION;
                        }
                        throw new Exception(string.Format("Invalid Device Type=[{0}]", deviceType.ToString()));
                    }
                case AudioRecSense.Lecture:
                    return interop.SoltaRel.oaMicrophoneSensitivity.OA_MICSENSE_LECTURE;
                case AudioRecSense.Unknown:
                    return interop.SoltaRel.oaMicrophoneSensitivity.OA_MICSENSE_UNKNOWN;
            }
            throw new Exception(string.Format("Invalid value=[{0}]", value.ToString()));
        }

        /// ------------------------------------------------------------------------
        /// <summary>
        /// SetLEDControlMode
        /// </summary>
        /// ------------------------------------------------------------------------
        public ResultCode SetLEDControlMode(LEDControlMode ledMode)
        {
            System.Reflection.MethodBase method = System.Reflection.MethodBase.GetCurrentMethod();

            if (this.ioaDevice == null)
            {
                Logger.LogError(method, "this.ioaDevice == null");
                return ResultCode.INVALID_PARAM;
            }
            // Writing the LED mode needs the LEDCtrlMode flag.
            if ((supportInfo & SupportAudioFunction.LEDCtrlMode) != SupportAudioFunction.LEDCtrlMode)
            {
                return ResultCode.UNSUPPORTED_FUNCTION_DEVICE;
            }

            try
            {
                if (ioaDevice.DeviceType == interop.SoltaRel.oaDeviceType.OA_DEVICE_DVR)
                {
                    interop.SoltaRel.IOADvrDevice dvr = (interop.SoltaRel.IOADvrDevice)ioaDevice;
                    // The public LEDControlMode is cast numerically to the interop enum; a C# enum
                    // cast does no range check, so any numeric value is handed to the device
                    // property as it is.
                    dvr.LEDControlMode = (interop.SoltaRel.oaLEDControlMode)ledMode;
                }
                else if (ioaDevice.DeviceType == interop.SoltaRel.oaDeviceType.OA_DEVICE_RM)
                {
                    interop.SoltaRel.IOARmDevice recMic = (interop.SoltaRel.IOARmDevice)ioaDevice;
                    recMic.LEDControlMode = (interop.SoltaRel.oaLEDControlMode)ledMode;
                }
                else
                {
                    Logger.LogError(method, "Invalid DeviceType=[{0}]", ioaDevice.DeviceType.ToString());
                    return ResultCode.UNSUPPORTED_FUNCTION_DEVICE;
                }
            }
            catch (System.Exception ex)
            {
                Logger.LogError(method, ex);
                return ResultCode.EXCEPTION;
            }
            return ResultCode.OK;
        }

        /// ------------------------------------------------------------------------
        /// <summary>
        /// SetLEDSwitchCondition
        /// </summary>
        /// ------------------------------------------------------------------------
        public ResultCode SetLEDSwitchCondition(LEDSwitchCondition ledSwitch)
        {
            System.Reflection.MethodBase method = System.Reflection.MethodBase.GetCurrentMethod();

            if (this.ioaDevice == null)
            {
                Logger.LogError(method, "this.ioaDevice == null");
                return ResultCode.INVALID_PARAM;
            }
            // Both LEDCtrlMode and DvrLedStatus must be set, and missing either one rejects the
            // call.
            if ((supportInfo & SupportAudioFunction.LEDCtrlMode) != SupportAudioFunction.LEDCtrlMode
                || (supportInfo & SupportAudioFunction.DvrLedStatus) != SupportAudioFunction.DvrLedStatus)
            {
                    return ResultCode.UNSUPPORTED_FUNCTION_DEVICE;
            }
            // Only DVR devices take this path; RM devices are rejected even when both flags are
            // present.
            if (ioaDevice.DeviceType != interop.SoltaRel.oaDeviceType.OA_DEVICE_DVR)
            {
                Logger.LogError(method, "Invalid DeviceType=[{0}]", ioaDevice.DeviceType.ToString());
                return ResultCode.UNSUPPORTED_FUNCTION_DEVICE;
            }

            try
            {
                interop.SoltaRel.IOADvrDevice dvr = (interop.SoltaRel.IOADvrDevice)ioaDevice;
                // The current mode is read first so that it can be restored after the color write.
                LEDControlMode mode = (LEDControlMode)GetLEDControlMode(dvr);
                if (mode == LEDControlMode.UnSupport)
                {
                    Logger.LogError(method, "UnSupport mode=[{0}]", mode.ToString());
                    return ResultCode.UNSUPPORTED_FUNCTION_DEVICE;
                }
                interop.SoltaRel.oaLEDControlMode oaMode = (interop.SoltaRel.oaLEDControlMode)mode;
                // When the current mode's numeric value is 0, the device is switched to command
                // control before LEDColor is written and set back to that mode afterwards, so the
                // color write takes place under command control. With any other mode the color is
                // written directly and the mode stays unchanged.
                if (oaMode == 0)
                {
                    dvr.LEDControlMode = interop.SoltaRel.oaLEDControlMode.OA_LEDCONTROL_COMMAND;
                }
                // LEDSwitchCondition is cast numerically to the interop color enum, so its member
                // values are passed on as interop color codes.
                dvr.LEDColor = (interop.SoltaRel.oaLEDColor)ledSwitch;
                if (oaMode == 0)
                {
                    dvr.LEDControlMode = oaMode;
                }
            }
            catch (System.Exception ex)
            {
                Logger.LogError(method, ex);
                return ResultCode.EXCEPTION;
            }
            return ResultCode.OK;
        }

        /// <summary>
        /// Drives three LEDs for the given condition. The red, green and blue locals are slots
        /// rather than fixed colors: the red pair goes to the rec LED, green to the insert LED and
        /// blue to the index LED, and a slot's color can be overridden, as VerbalRec does by
        /// lighting the rec LED green. Statuses start as UnSupport, so a condition with no case
        /// returns NOT_SUPPORT_THIS_DEVICE_FEATURE before any write. No support flags are checked
        /// here.
        /// </summary>
        internal ResultCode ChangeLedForRecMic2(DrLedConditionType conditionType)
        {
            System.Reflection.MethodBase method = System.Reflection.MethodBase.GetCurrentMethod();

            if (this.ioaDevice == null)
            {
                Logger.LogError(method, "this.ioaDevice == null");
                return ResultCode.INVALID_PARAM;
            }

            DrLEDColor redColor = DrLEDColor.Red;
            DrLEDSwitchStatus redStatus = DrLEDSwitchStatus.UnSupport;
            DrLEDColor blueColor = DrLEDColor.Blue;
            DrLEDSwitchStatus blueStatus = DrLEDSwitchStatus.UnSupport;
            DrLEDColor greenColor = DrLEDColor.Green;
            DrLEDSwitchStatus greenStatus = DrLEDSwitchStatus.UnSupport;

            switch (conditionType)
            {
                case DrLedConditionType.Off:
                    redStatus = DrLEDSwitchStatus.Off;
                    blueStatus = DrLEDSwitchStatus.Off;
                    greenStatus = DrLEDSwitchStatus.Off;
                    break;
                case DrLedConditionType.Rec:
                    redColor = DrLEDColor.Red;
                    redStatus = DrLEDSwitchStatus.On;
                    blueStatus = DrLEDSwitchStatus.Off;
                    greenStatus = DrLEDSwitchStatus.Off;
                    break;
                // InsertStop sets the insert LED to red with a slow blink, while the rec and index
                // LEDs stay off.
                case DrLedConditionType.InsertStop:
                    redStatus = DrLEDSwitchStatus.Off;
                    blueStatus = DrLEDSwitchStatus.Off;
                    greenColor = DrLEDColor.Red;
                    greenStatus = DrLEDSwitchStatus.BlinkSlow;
                    break;
                case DrLedConditionType.InsertRec:
                    redColor = DrLEDColor.Red;
                    redStatus = DrLEDSwitchStatus.On;
                    blueStatus = DrLEDSwitchStatus.Off;
                    greenColor = DrLEDColor.Red;
                    greenStatus = DrLEDSwitchStatus.BlinkSlow;
                    break;
                case DrLedConditionType.VerbalRec:
                    redColor = DrLEDColor.Green;
                    redStatus = DrLEDSwitchStatus.On;
                    blueStatus = DrLEDSwitchStatus.Off;
                    greenStatus = DrLEDSwitchStatus.Off;
                    break;
                case DrLedConditionType.New:
                    redStatus = DrLEDSwitchStatus.Off;
                    blueColor = DrLEDColor.Blue;
                    blueStatus = DrLEDSwitchStatus.BlinkQuick;
                    greenStatus = DrLEDSwitchStatus.Off;
                    break;
                case DrLedConditionType.AddIndex:
                    redColor = DrLEDColor.Red;
                    redStatus = DrLEDSwitchStatus.BlinkQuick;
                    blueStatus = DrLEDSwitchStatus.Off;
                    greenStatus = DrLEDSwitchStatus.Off;
                    break;
            }

            if (redStatus == DrLEDSwitchStatus.UnSupport
                || blueStatus == DrLEDSwitchStatus.UnSupport
                || greenStatus == DrLEDSwitchStatus.UnSupport)
            {
                return ResultCode.NOT_SUPPORT_THIS_DEVICE_FEATURE;
            }

            // Writes go rec, then insert, then index; the first non-OK result is returned, and any
            // LEDs after it are not written.
            ResultCode ret = this.SetDrRecLED(redColor, redStatus);
            if (ret != ResultCode.OK)
            {
                return ret;
            }

            ret = this.SetDrInsertLED(greenColor, greenStatus);
            if (ret != ResultCode.OK)
            {
                return ret;
            }

            ret = this.SetDrIndexLED(blueColor, blueStatus);
            return ret;
        }

        /// <summary>
        /// Variant for two LEDs, rec and insert; colors also start as UnSupport, so New and
        /// AddIndex, which have no case here, end in NOT_SUPPORT_THIS_DEVICE_FEATURE. For example,
        /// InsertRec lights both LEDs steady green, where ChangeLedForRecMic2 uses a red rec LED
        /// and a slow-blinking red insert LED.
        /// </summary>
        public ResultCode ChangeLedForDirectrecII(DrLedConditionType conditionType)
        {
            System.Reflection.MethodBase method = System.Reflection.MethodBase.GetCurrentMethod();

            if (this.ioaDevice == null)
            {
                Logger.LogError(method, "this.ioaDevice == null");
                return ResultCode.INVALID_PARAM;
            }

            DrLEDColor redColor = DrLEDColor.UnSupport;
            DrLEDSwitchStatus redStatus = DrLEDSwitchStatus.UnSupport;
            DrLEDColor greenColor =DrLEDColor.UnSupport;
            DrLEDSwitchStatus greenStatus = DrLEDSwitchStatus.UnSupport;

            switch (conditionType)
            {
                case DrLedConditionType.Off:
                    redColor = DrLEDColor.Red;
                    redStatus = DrLEDSwitchStatus.Off;
                    greenColor = DrLEDColor.Green;
                    greenStatus = DrLEDSwitchStatus.Off;
                    break;
                case DrLedConditionType.Rec:
                    redColor = DrLEDColor.Red;
                    redStatus = DrLEDSwitchStatus.On;
                    greenColor = DrLEDColor.Green;
                    greenStatus = DrLEDSwitchStatus.Off;
                    break;
                case DrLedConditionType.InsertStop:
                    redColor = DrLEDColor.Red;
                    redStatus = DrLEDSwitchStatus.Off;
                    greenColor = DrLEDColor.Green;
                    greenStatus = DrLEDSwitchStatus.BlinkQuick;
                    break;
                case DrLedConditionType.InsertRec:
                    redColor = DrLEDColor.Green;
                    redStatus = DrLEDSwitchStatus.On;
                    greenColor = DrLEDColor.Green;
                    greenStatus = DrLEDSwitchStatus.On;
                    break;
                case DrLedConditionType.VerbalRec:
                    redColor = DrLEDColor.Blue;
                    redStatus = DrLEDSwitchStatus.On;
                    greenColor = DrLEDColor.Green;
                    greenStatus = DrLEDSwitchStatus.Off;
                    break;
            }

            if (redColor == DrLEDColor.UnSupport
                || redStatus == DrLEDSwitchStatus.UnSupport
                || greenColor == DrLEDColor.UnSupport
                || greenStatus == DrLEDSwitchStatus.UnSupport)
            {
                return ResultCode.NOT_SUPPORT_THIS_DEVICE_FEATURE;
            }

            // The rec LED is written before the insert LED, and an error on the first write skips
            // the second.
            ResultCode ret = this.SetDrRecLED(redColor, redStatus);
            if (ret != ResultCode.OK)
            {
                return ret;
            }

            ret = this.SetDrInsertLED(greenColor, greenStatus);
            return ret;
        }


        /// <summary>
        /// Each of the three LED setters forwards to SetRecMicLED with the color mapper for its own
        /// LED, so only the color translation differs between them.
        /// </summary>
        private ResultCode SetDrRecLED(DrLEDColor color, DrLEDSwitchStatus status)
        {
            return this.SetRecMicLED(color, status, GetOaLedColorForRec);
        }

        /// <summary>
        /// Maps a color to the rec LED's interop color; an unexpected value such as UnSupport is
        /// logged and falls back to red instead of failing.
        /// </summary>
        private interop.SoltaRel.oaRmLEDColor GetOaLedColorForRec(DrLEDColor color)
        {
            switch (color)
            {
                case DrLEDColor.Red: return interop.SoltaRel.oaRmLEDColor.OA_RMLEDCOLOR_REC_RED;
                case DrLEDColor.Green: return interop.SoltaRel.oaRmLEDColor.OA_RMLEDCOLOR_REC_GREEN;
                case DrLEDColor.Blue: return interop.SoltaRel.oaRmLEDColor.OA_RMLEDCOLOR_REC_BLUE;
            }
            Logger.LogError(System.Reflection.MethodBase.GetCurrentMethod(), "Invalide color=[{0}]", color.ToString());
            return interop.SoltaRel.oaRmLEDColor.OA_RMLEDCOLOR_REC_RED;
        }

        private ResultCode SetDrInsertLED(DrLEDColor color, DrLEDSwitchStatus status)
        {
            return this.SetRecMicLED(color, status, GetOaLedColorForInsert);
        }

        /// <summary>
        /// Same mapping for the insert LED, whose fallback color is green.
        /// </summary>
        private interop.SoltaRel.oaRmLEDColor GetOaLedColorForInsert(DrLEDColor color)
        {
            switch (color)
            {
                case DrLEDColor.Red: return interop.SoltaRel.oaRmLEDColor.OA_RMLEDCOLOR_INSERT_RED;
                case DrLEDColor.Green: return interop.SoltaRel.oaRmLEDColor.OA_RMLEDCOLOR_INSERT_GREEN;
                case DrLEDColor.Blue: return interop.SoltaRel.oaRmLEDColor.OA_RMLEDCOLOR_INSERT_BLUE;
            }
            Logger.LogError(System.Reflection.MethodBase.GetCurrentMethod(), "Invalide color=[{0}]", color.ToString());
            return interop.SoltaRel.oaRmLEDColor.OA_RMLEDCOLOR_INSERT_GREEN;
        }

        private ResultCode SetDrIndexLED(DrLEDColor color, DrLEDSwitchStatus status)
        {
            return this.SetRecMicLED(color, status, GetOaLedColorForIndex);
        }

        /// <summary>
        /// The index LED has only a blue entry; any other color is logged and still written as
        /// blue.
        /// </summary>
        private interop.SoltaRel.oaRmLEDColor GetOaLedColorForIndex(DrLEDColor color)
        {
            if (color == DrLEDColor.Blue)
            {
                return interop.SoltaRel.oaRmLEDColor.OA_RMLEDCOLOR_INDEX_BLUE;
            }
            Logger.LogError(System.Reflection.MethodBase.GetCurrentMethod(), "Invalide color=[{0}]", color.ToString());
            return interop.SoltaRel.oaRmLEDColor.OA_RMLEDCOLOR_INDEX_BLUE;
        }

        /// <summary>
        /// Turns a COMException into a ResultCode by clearing the low 8 bits of its HResult with
        /// the ~255 mask and matching the remaining bits. For example, 0x80042317 masks to
        /// 0x80042300 and gives AUDIO_DEVICE_BATTERY_LOW, 0x800426AB gives
        /// AUDIO_DEVICE_CONDITION_MISMATCH, and any value not listed stays EXCEPTION.
        /// </summary>
        internal static ResultCode ToResultCode(COMException ex)
        {
            ResultCode ret = ResultCode.EXCEPTION;
            uint lower8Bits = (uint)ex.HResult & ~255U;
            switch (lower8Bits)
            {
                case 0x80042300U:
                case 0x80042400U:
                    ret = ResultCode.AUDIO_DEVICE_BATTERY_LOW;
                    break;
                case 0x80042600U:
                    ret = ResultCode.AUDIO_DEVICE_CONDITION_MISMATCH;
                    break;
            }
            return ret;
        }
    }
}
