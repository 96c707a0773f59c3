/*
 * Holds a device's button and trackball configuration and converts its enum values to and from the
 * interop.SoltaRel SDK types. Each ToDeviceOperation/ToAudioSDK pair maps beep sound, trackball
 * sensitivity or button function one case at a time, falling back to a default for unknown values
 * rather than throwing. The beep mappings are not symmetrical: SDK ON and VOLUME1 both read back
 * as Volume1, and Volume1 is written back as ON or VOLUME1 depending on the device's supported
 * functions. Clone is shallow, so a copy shares the functionList array and its CustomButtonID
 * objects with the original.
 */
using System;
using System.Windows.Forms;

namespace DSS.DeviceOperation
{
    /// <summary>
    /// Pairs a physical button with the function assigned to it; functionID has no initializer, so
    /// it starts at the enum's default value.
    /// </summary>
    public class CustomButtonID
    {
        public ButtonID buttonID = default(ButtonID);
        public DirectrecFunctionID functionID;
    }

    public class DirectrecConfigurationInfo : ICloneable
    {
        public string userID = "";
        /// <summary>
        /// Starts as UnSupport until it is read from a device; ToAudioSDK writes UnSupport back as
        /// OFF.
        /// </summary>
        public DrBeepSound beepSound = DrBeepSound.UnSupport;
        public bool buttonClick = default(bool);
        public bool trackBall = default(bool);
        /// <summary>
        /// Uses the 0 to 4 scale of the trackball converters below; 2 is the standard step, which
        /// those converters also return for values outside that range.
        /// </summary>
        public uint sensitivity = 2;
        public uint ClickLockSensitivity = default(uint);
        /// <summary>
        /// Null until assigned; Clone copies only the reference.
        /// </summary>
        public CustomButtonID[] functionList;

        /// <summary>
        /// Shallow copy: value fields and the string are copied as they are, while functionList
        /// still points at the same array, so changing an element through the clone changes the
        /// original too.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// SDK ON and VOLUME1 both become Volume1, and any unlisted value becomes UnSupport.
        /// Example: OA_BEEPSOUND_ON reads as Volume1, and ToAudioSDK may then write it back as
        /// VOLUME1 instead of ON.
        /// </summary>
        static internal DrBeepSound ToDeviceOperation(interop.SoltaRel.oaBeepSounds value)
        {
            switch (value)
            {
                case interop.SoltaRel.oaBeepSounds.OA_BEEPSOUND_OFF:
                    return DrBeepSound.OFF;
                case interop.SoltaRel.oaBeepSounds.OA_BEEPSOUND_ON:
                    return DrBeepSound.Volume1;
                case interop.SoltaRel.oaBeepSounds.OA_BEEPSOUND_VOLUME1:
                    return DrBeepSound.Volume1;
                case interop.SoltaRel.oaBeepSounds.OA_BEEPSOUND_VOLUME2:
                    return DrBeepSound.Volume2;
                case interop.SoltaRel.oaBeepSounds.OA_BEEPSOUND_VOLUME3:
                    return DrBeepSound.Volume3;
                default:
                    return DrBeepSound.UnSupport;
            }
        }

        /// <summary>
        /// Unlisted values, UnSupport included, are written as OFF.
        /// </summary>
        static internal interop.SoltaRel.oaBeepSounds ToAudioSDK(DrBeepSound value, SupportDirectrecFunction supportFunction)
        {
            switch (value)
            {
                case DrBeepSound.OFF:
                    return interop.SoltaRel.oaBeepSounds.OA_BEEPSOUND_OFF;
                case DrBeepSound.Volume1:
                    // サポート機器により変換するビープ音を変える
                    if ((supportFunction & SupportDirectrecFunction.BeepVolumeSetting) == SupportDirectrecFunction.BeepVolumeSetting)
                    {
                        return interop.SoltaRel.oaBeepSounds.OA_BEEPSOUND_VOLUME1;
                    }
                    else
                    {
                        return interop.SoltaRel.oaBeepSounds.OA_BEEPSOUND_ON;
                    }
                case DrBeepSound.Volume2:
                    return interop.SoltaRel.oaBeepSounds.OA_BEEPSOUND_VOLUME2;
                case DrBeepSound.Volume3:
                    return interop.SoltaRel.oaBeepSounds.OA_BEEPSOUND_VOLUME3;
                default:
                    return interop.SoltaRel.oaBeepSounds.OA_BEEPSOUND_OFF;
            }
        }

        /// <summary>
        /// Maps the five SDK steps to 0 (slowest) through 4 (fastest); any unknown value reads as
        /// 2, the standard step.
        /// </summary>
        static internal uint ToDeviceOperation(interop.SoltaRel.oaTrackBallSensitivity value)
        {
            switch (value)
            {
                case interop.SoltaRel.oaTrackBallSensitivity.OA_TRACKBALLSENS_SLOWEST:
                    return 0;
                case interop.SoltaRel.oaTrackBallSensitivity.OA_TRACKBALLSENS_SLOW:
                    return 1;
                case interop.SoltaRel.oaTrackBallSensitivity.OA_TRACKBALLSENS_STANDARD:
                    return 2;
                case interop.SoltaRel.oaTrackBallSensitivity.OA_TRACKBALLSENS_FAST:
                    return 3;
                case interop.SoltaRel.oaTrackBallSensitivity.OA_TRACKBALLSENS_FASTEST:
                    return 4;
                default:
                    return 2;
            }
        }

        /// <summary>
        /// Inverse of the mapping above; any value above 4 is written as STANDARD, so 7, for
        /// example, comes back as 2 on the next read.
        /// </summary>
        static internal interop.SoltaRel.oaTrackBallSensitivity ToAudioSDK(uint value)
        {
            switch (value)
            {
                case 0:
                    return interop.SoltaRel.oaTrackBallSensitivity.OA_TRACKBALLSENS_SLOWEST;
                case 1:
                    return interop.SoltaRel.oaTrackBallSensitivity.OA_TRACKBALLSENS_SLOW;
                case 2:
                    return interop.SoltaRel.oaTrackBallSensitivity.OA_TRACKBALLSENS_STANDARD;
                case 3:
                    return interop.SoltaRel.oaTrackBallSensitivity.OA_TRACKBALLSENS_FAST;
                case 4:
                    return interop.SoltaRel.oaTrackBallSensitivity.OA_TRACKBALLSENS_FASTEST;
                default:
                    return interop.SoltaRel.oaTrackBallSensitivity.OA_TRACKBALLSENS_STANDARD;
            }
        }

        /// <summary>
        /// Maps each SDK function ID to the device-side ID for the same function, one case per
        /// value.
        /// </summary>
        static internal DirectrecFunctionID ToDeviceOperation(interop.SoltaRel.oaFunctionID value)
        {
            switch (value)
            {
                case interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_DISABLE:
                    return DirectrecFunctionID.Disable;
                case interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_INDEX:
                    return DirectrecFunctionID.Index;
                case interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_PRIORITY:
                    return DirectrecFunctionID.Priority;
                // Names differ between the two enums here: INSERT is InsertRec on the device side,
                // and further down MOUSE_WHEEL is MouseW and BARCODE is BarcodeScan.
                case interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_INSERT:
                    return DirectrecFunctionID.InsertRec;
                case interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_REV:
                    return DirectrecFunctionID.Rev;
                case interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_PLAY:
                    return DirectrecFunctionID.Play;
                case interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FF:
                    return DirectrecFunctionID.FF;
                case interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_REC:
                    return DirectrecFunctionID.Rec;
                case interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_STOP:
                    return DirectrecFunctionID.Stop;
                case interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_NEW:
                    return DirectrecFunctionID.New;
                case interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_REW:
                    return DirectrecFunctionID.Rew;
                case interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_VOLUMEDOWN:
                    return DirectrecFunctionID.VolumeDown;
                case interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_VOLUMEUP:
                    return DirectrecFunctionID.VolumeUp;
                case interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_MUTE:
                    return DirectrecFunctionID.Mute;
                case interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_MOUSE_L:
                    return DirectrecFunctionID.MouseL;
                case interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_MOUSE_R:
                    return DirectrecFunctionID.MouseR;
                case interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_MOUSE_WHEEL:
                    return DirectrecFunctionID.MouseW;
                case interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_SCROLLDOWN:
                    return DirectrecFunctionID.ScrollDown;
                case interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_SCROLLUP:
                    return DirectrecFunctionID.ScrollUp;
                case interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_BARCODE:
                    return DirectrecFunctionID.BarcodeScan;
                case interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_APPLICATION:
                    return DirectrecFunctionID.Application;
                case interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FUNC_A:
                    return DirectrecFunctionID.Func_A;
                case interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FUNC_B:
                    return DirectrecFunctionID.Func_B;
                case interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FUNC_C:
                    return DirectrecFunctionID.Func_C;
                case interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FUNC_D:
                    return DirectrecFunctionID.Func_D;
                case interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FUNC_E:
                    return DirectrecFunctionID.Func_E;
                case interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FUNC_F:
                    return DirectrecFunctionID.Func_F;
                case interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FUNC_G:
                    return DirectrecFunctionID.Func_G;
                case interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FUNC_H:
                    return DirectrecFunctionID.Func_H;

                // An unknown ID collapses to Disable, so reading it and writing it back stores
                // DISABLE rather than the original value.
                default:
                    return DirectrecFunctionID.Disable;
            }
        }

        /// <summary>
        /// Inverse of the function mapping above; for every listed case, converting one way and
        /// then back returns the starting value, and unknown values are written as DISABLE.
        /// </summary>
        static internal interop.SoltaRel.oaFunctionID ToAudioSDK(DirectrecFunctionID value)
        {
            switch (value)
            {
                case DirectrecFunctionID.Disable:
                    return interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_DISABLE;
                case DirectrecFunctionID.Index:
                    return interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_INDEX;
                case DirectrecFunctionID.Priority:
                    return interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_PRIORITY;
                case DirectrecFunctionID.InsertRec:
                    return interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_INSERT;
                case DirectrecFunctionID.Rev:
                    return interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_REV;
                case DirectrecFunctionID.Play:
                    return interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_PLAY;
                case DirectrecFunctionID.FF:
                    return interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FF;
                case DirectrecFunctionID.Rec:
                    return interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_REC;
                case DirectrecFunctionID.Stop:
                    return interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_STOP;
                case DirectrecFunctionID.New:
                    return interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_NEW;
                case DirectrecFunctionID.Rew:
                    return interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_REW;
                case DirectrecFunctionID.VolumeDown:
                    return interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_VOLUMEDOWN;
                case DirectrecFunctionID.VolumeUp:
                    return interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_VOLUMEUP;
                case DirectrecFunctionID.Mute:
                    return interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_MUTE;
                case DirectrecFunctionID.MouseL:
                    return interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_MOUSE_L;
                case DirectrecFunctionID.MouseR:
                    return interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_MOUSE_R;
                case DirectrecFunctionID.MouseW:
                    return interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_MOUSE_WHEEL;
                case DirectrecFunctionID.ScrollDown:
                    return interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_SCROLLDOWN;
                case DirectrecFunctionID.ScrollUp:
                    return interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_SCROLLUP;
                case DirectrecFunctionID.BarcodeScan:
                    return interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_BARCODE;
                case DirectrecFunctionID.Application:
                    return interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_APPLICATION;
                case DirectrecFunctionID.Func_A:
                    return interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FUNC_A;
                case DirectrecFunctionID.Func_B:
                    return interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FUNC_B;
                case DirectrecFunctionID.Func_C:
                    return interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FUNC_C;
                case DirectrecFunctionID.Func_D:
                    return interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FUNC_D;
                case DirectrecFunctionID.Func_E:
                    return interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FUNC_E;
                case DirectrecFunctionID.Func_F:
                    return interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FUNC_F;
                case DirectrecFunctionID.Func_G:
                    return interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FUNC_G;
                case DirectrecFunctionID.Func_H:
                    return interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FUNC_H;

                default:
                    return interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_DISABLE;
            }
        }
    }
}
