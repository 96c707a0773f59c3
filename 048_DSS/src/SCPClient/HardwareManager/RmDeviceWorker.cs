/*
 * Adapts a recording-module device, reached through COM interfaces from the PrideZo interop
 * library, to the device-worker contract of exchanging profiles with a server. The constructor
 * queries settings, capabilities and firmware-update interfaces from the device. Every later
 * method reads or writes through those references, and Dispose releases them.
 * GetCurrentDeviceProfile flattens device settings into a string dictionary and returns it as a
 * JObject. AssignDeviceProfile does the reverse: it walks a server dictionary key by key, writes
 * values into the settings object, logs each applied value and steps progress. CommitProfile then
 * calls Transfer on that same settings object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

using SCPClient.Util;
using System.Globalization;
using PrideZo = interop.SoltaRel;

namespace SCPClient.HardwareManager
{
    /// <summary>
    /// Worker class for Recording Module devices
    /// </summary>
    class RmDeviceWorker : DeviceWorker, IDisposable
    {
        /// <summary>
        /// A reference to the current device 
        /// </summary>
        PrideZo.IOARmDevice2 currentDevice = null;
        /// <summary>
        /// A device implementation of the device settings interface
        /// </summary>
        PrideZo.IOARmSettings2 rmSettings = null;
        /// <summary>
        /// A device implementation of the device capabilities interface
        /// </summary>
        PrideZo.IOARmCapabilities2 rmCapabilities = null;


        /// <summary>
        /// Initialize the RmDeviceInterface by storing the device reference and querying its supporting interfaces
        /// </summary>
        /// <param name="device">A device as returned from the device enumerator</param>
        /// <param name="logComponent">The logging component used for this device</param>
        public RmDeviceWorker(PrideZo.OADevice device, string logComponent) : base(device, logComponent)
        {
            // The cast goes through COM QueryInterface, so a device object that does not implement
            // IOARmDevice2 throws InvalidCastException here, before any function interface is
            // requested.
            this.currentDevice = (PrideZo.IOARmDevice2)device;
            IntPtr pSettings, pCapabilities, pFirmwareUpdate;
            Guid settingID, capsID, updateID;
            // The interface IDs are held in locals because QueryRmFunctionInterface takes each one
            // by ref.
            settingID = PrideZo.IIDs.IID_IOARmSettings2;
            capsID = PrideZo.IIDs.IID_IOARmCapabilities2;
            updateID = PrideZo.IIDs.IID_IOAFirmwareUpdate;
            // Each call fills one raw interface pointer for the IID passed in: settings,
            // capabilities and firmware update, in that order.
            currentDevice.QueryRmFunctionInterface(ref settingID, out pSettings);
            currentDevice.QueryRmFunctionInterface(ref capsID, out pCapabilities);
            currentDevice.QueryRmFunctionInterface(ref updateID, out pFirmwareUpdate);
            // GetObjectForIUnknown wraps each raw pointer in a runtime callable wrapper that holds
            // its own COM reference. A zero pointer makes it throw ArgumentNullException, so a
            // device that returns no pointer for one of the interfaces fails construction here.
            this.rmSettings = (PrideZo.IOARmSettings2)Marshal.GetObjectForIUnknown(pSettings);
            this.rmCapabilities = (PrideZo.IOARmCapabilities2)Marshal.GetObjectForIUnknown(pCapabilities);
            this.firmupdate = (PrideZo.IOAFirmwareUpdate)Marshal.GetObjectForIUnknown(pFirmwareUpdate);
            // These releases balance the reference that came with each out pointer, while the
            // wrappers built above keep the interfaces alive until Dispose. Wrapping must come
            // before releasing, because releasing first could drop the last reference before the
            // wrapper takes its own.
            Marshal.Release(pSettings);
            Marshal.Release(pCapabilities);
            Marshal.Release(pFirmwareUpdate);
        }



        /// <summary>
        /// Mapping function for keyfunction outputs given the value stored in a profile. 
        /// </summary>
        /// <param name="value">The value found in the profile</param>
        /// <param name="function">Equivalent to the PrideZo.oaFunctionID enumeration</param>
        /// <returns>True if the output was valid</returns>
        private bool MapFunctionID(string value, out PrideZo.oaFunctionID function, out string name)
        {
            // Both out parameters are assigned before the switch, so they hold a value on the
            // false path too. Callers must check the return value, because a failed lookup and the
            // explicit "19" entry both leave function at DISABLE.
            function = PrideZo.oaFunctionID.OA_FUNCTIONID_DISABLE;
            name = null;
            // Only the exact decimal strings "0" to "27" match; leading zeros, spaces or a null
            // value fall to default. For example, "12" yields FUNC_A named "F1", and "25" yields
            // SCROLLUP named "SCROLL UP". AssignDeviceProfile resolves numeric profile values
            // through this method when it maps by function ID.
            switch (value)
            {
                case "0":
                    name = "NEW";
                    function = PrideZo.oaFunctionID.OA_FUNCTIONID_NEW;
                    break;
                case "1":
                    name = "REC";
                    function = PrideZo.oaFunctionID.OA_FUNCTIONID_REC;
                    break;
                case "2":
                    name = "STOP";
                    function = PrideZo.oaFunctionID.OA_FUNCTIONID_STOP;
                    break;
                case "3":
                    name = "PLAY";
                    function = PrideZo.oaFunctionID.OA_FUNCTIONID_PLAY;
                    break;
                case "4":
                    name = "REV";
                    function = PrideZo.oaFunctionID.OA_FUNCTIONID_REV;
                    break;
                case "5":
                    name = "INSERT";
                    function = PrideZo.oaFunctionID.OA_FUNCTIONID_INSERT;
                    break;
                case "6":
                    name = "REW";
                    function = PrideZo.oaFunctionID.OA_FUNCTIONID_REW;
                    break;
                case "7":
                    name = "FF";
                    function = PrideZo.oaFunctionID.OA_FUNCTIONID_FF;
                    break;
                case "8":
                    name = "VOLUME_UP";
                    function = PrideZo.oaFunctionID.OA_FUNCTIONID_VOLUMEUP;
                    break;
                case "9":
                    name = "VOLUME_DOWN";
                    function = PrideZo.oaFunctionID.OA_FUNCTIONID_VOLUMEDOWN;
                    break;
                case "10":
                    name = "MOUSE_L";
                    function = PrideZo.oaFunctionID.OA_FUNCTIONID_MOUSE_L;
                    break;
                case "11":
                    name = "MOUSE_R";
                    function = PrideZo.oaFunctionID.OA_FUNCTIONID_MOUSE_R;
                    break;
                case "12":
                    name = "F1";
                    function = PrideZo.oaFunctionID.OA_FUNCTIONID_FUNC_A;
                    break;
                case "13":
                    name = "F2";
                    function = PrideZo.oaFunctionID.OA_FUNCTIONID_FUNC_B;
                    break;
                case "14":
                    name = "F3";
                    function = PrideZo.oaFunctionID.OA_FUNCTIONID_FUNC_C;
                    break;
                case "15":
                    name = "F4";
                    function = PrideZo.oaFunctionID.OA_FUNCTIONID_FUNC_D;
                    break;
                case "16":
                    name = "BACK";
                    function = PrideZo.oaFunctionID.OA_FUNCTIONID_FUNC_E;
                    break;
                case "17":
                    name = "MUTE";
                    function = PrideZo.oaFunctionID.OA_FUNCTIONID_MUTE;
                    break;
                case "18":
                    name = "APPLICATION";
                    function = PrideZo.oaFunctionID.OA_FUNCTIONID_APPLICATION;
                    break;
                // An explicit "19" returns true with DISABLE, so the caller writes DISABLE to the
                // button. An unknown value instead returns false and the caller skips the entry.
                case "19":
                    name = "DISABLE";
                    function = PrideZo.oaFunctionID.OA_FUNCTIONID_DISABLE;
                    break;
                case "20":
                    name = "BARCODE";
                    function = PrideZo.oaFunctionID.OA_FUNCTIONID_BARCODE;
                    break;
                case "21":
                    name = "INDEX";
                    function = PrideZo.oaFunctionID.OA_FUNCTIONID_INDEX;
                    break;
                case "22":
                    name = "FA";
                    function = PrideZo.oaFunctionID.OA_FUNCTIONID_FUNC_F;
                    break;
                case "23":
                    name = "FB";
                    function = PrideZo.oaFunctionID.OA_FUNCTIONID_FUNC_G;
                    break;
                case "24":
                    name = "FC";
                    function = PrideZo.oaFunctionID.OA_FUNCTIONID_FUNC_H;
                    break;
                case "25":
                    name = "SCROLL UP";
                    function = PrideZo.oaFunctionID.OA_FUNCTIONID_SCROLLUP;
                    break;
                case "26":
                    name = "SCROLL DOWN";
                    function = PrideZo.oaFunctionID.OA_FUNCTIONID_SCROLLDOWN;
                    break;
                case "27":
                    name = "SCROLL WHEEL";
                    function = PrideZo.oaFunctionID.OA_FUNCTIONID_MOUSE_WHEEL;
                    break;
                // Any other string leaves function at DISABLE and name null and reports failure.
                default:
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Mapping function for keyfunction buttons given the value stored in a profile. 
        /// </summary>
        /// <param name="value">The value found in the profile</param>
        /// <param name="button">Equivalent to the PrideZo.oaButtonID enumeration</param>
        /// <returns>True if the output was valid</returns>
        private bool MapButtonID(string value, out PrideZo.oaButtonID button, out string name)
        {
            // The value 0 only satisfies the out-parameter rule; it has no meaning when the method
            // returns false.
            button = 0;
            name = null;
            // Any mode suffix must already be stripped, so "keyfunction_play_4_windows" has to
            // arrive as "keyfunction_play_4". The trailing numbers belong to the key and run 1 to
            // 17 and 22 to 26 here. A key with any other number, or with "_preset" still attached,
            // returns false.
            switch (value)
            {
                case "keyfunction_new_1":
                    name = "NEW";
                    button = PrideZo.oaButtonID.OA_BUTTONID_NEW;
                    break;
                case "keyfunction_rec_2":
                    name = "REC";
                    button = PrideZo.oaButtonID.OA_BUTTONID_REC;
                    break;
                case "keyfunction_stop_3":
                    name = "STOP";
                    button = PrideZo.oaButtonID.OA_BUTTONID_STOP;
                    break;
                case "keyfunction_play_4":
                    name = "PLAY";
                    button = PrideZo.oaButtonID.OA_BUTTONID_PLAY;
                    break;
                case "keyfunction_rev_5":
                    name = "REV";
                    button = PrideZo.oaButtonID.OA_BUTTONID_REV;
                    break;
                case "keyfunction_insert_over_6":
                    name = "INSERT/OVER";
                    button = PrideZo.oaButtonID.OA_BUTTONID_INSERT;
                    break;
                case "keyfunction_rew_7":
                    name = "REW";
                    button = PrideZo.oaButtonID.OA_BUTTONID_REW;
                    break;
                case "keyfunction_ff_8":
                    name = "FF";
                    button = PrideZo.oaButtonID.OA_BUTTONID_FF;
                    break;
                case "keyfunction_volume_up_9":
                    name = "VOLUME UP";
                    button = PrideZo.oaButtonID.OA_BUTTONID_VOLUMEUP;
                    break;
                case "keyfunction_volume_down_10":
                    name = "VOLUME DOWN";
                    button = PrideZo.oaButtonID.OA_BUTTONID_VOLUMEDOWN;
                    break;
                case "keyfunction_mouse_l_11":
                    name = "LEFT MOUSE";
                    button = PrideZo.oaButtonID.OA_BUTTONID_MOUSE_L;
                    break;
                case "keyfunction_mouse_r_12":
                    name = "RIGHT MOUSE";
                    button = PrideZo.oaButtonID.OA_BUTTONID_MOUSE_R;
                    break;
                // F1 to F4 land on FUNC_A to FUNC_D, and BACK on FUNC_E. FUNC_A to FUNC_C are
                // overwritten again after the loop in AssignDeviceProfile when
                // general_scrollfunctions is "1".
                case "keyfunction_f1_13":
                    name = "F1";
                    button = PrideZo.oaButtonID.OA_BUTTONID_FUNC_A;
                    break;
                case "keyfunction_f2_14":
                    name = "F2";
                    button = PrideZo.oaButtonID.OA_BUTTONID_FUNC_B;
                    break;
                case "keyfunction_f3_15":
                    name = "F3";
                    button = PrideZo.oaButtonID.OA_BUTTONID_FUNC_C;
                    break;
                case "keyfunction_f4_16":
                    name = "F4";
                    button = PrideZo.oaButtonID.OA_BUTTONID_FUNC_D;
                    break;
                case "keyfunction_back_17":
                    name = "BACK";
                    button = PrideZo.oaButtonID.OA_BUTTONID_FUNC_E;
                    break;
                case "keyfunction_index_22":
                    name = "INDEX";
                    button = PrideZo.oaButtonID.OA_BUTTONID_INDEX;
                    break;
                case "keyfunction_fa_23":
                    name = "FA";
                    button = PrideZo.oaButtonID.OA_BUTTONID_FUNC_F;
                    break;
                case "keyfunction_fb_24":
                    name = "FB";
                    button = PrideZo.oaButtonID.OA_BUTTONID_FUNC_G;
                    break;
                case "keyfunction_fc_25":
                    name = "FC";
                    button = PrideZo.oaButtonID.OA_BUTTONID_FUNC_H;
                    break;
                // The trackball entry targets MOUSE_C, the button that both presets map to "[Mouse
                // Left]" when a mouse is available.
                case "keyfunction_trackball_26":
                    name = "Trackball";
                    button = PrideZo.oaButtonID.OA_BUTTONID_MOUSE_C;
                    break;
                // Unknown names return false; AssignDeviceProfile then skips the entry without a
                // log line or a progress step.
                default:
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Make a keyboard shortcut event 
        /// </summary>
        /// <param name="keys">A set keys from Forms.Keyboard that make up the event</param>
        private PrideZo.OA_KEYBOARD_SHORTCUT_FUNCTION MakeKey(params Keys[] keys) {
            // Delegates with no modifier. For example, MakeKey(Keys.Tab) builds a shortcut whose
            // only nonzero virtual key is 9, the Tab code.
            return MakeKey(PrideZo.oaModifierKey.OA_MODIFIER_KEY_NONE, keys);
        }
        /// <summary>
        /// Make a keyboard shortcut event with modifier keys
        /// </summary>
        /// <param name="modifiers">A set of modifier keys (shift, ctrl, etc) to further specify the event</param>
        /// <param name="keys">A set keys from Forms.Keyboard that make up the event</param>
        private PrideZo.OA_KEYBOARD_SHORTCUT_FUNCTION MakeKey(PrideZo.oaModifierKey modifiers, params Keys[] keys) {
            // The structure always carries six key slots. Unused slots stay 0, and
            // SerializeShortcut later drops them.
            uint[] vkeys = new uint[6];
            // Keys past the sixth are ignored. For MakeKey(LEFT_CTRL | LEFT_SHIFT, Keys.Left) the
            // slots become 37,0,0,0,0,0, since Keys.Left is 37.
            for (uint i = 0; i < keys.Count() && i < 6; i++) {
                vkeys[i] = (uint)keys[i];
            }
            // Every caller in this class passes the result straight to SerializeShortcut, which
            // does not encode signal. The LONG value set here therefore never reaches the device
            // through this path.
            PrideZo.OA_KEYBOARD_SHORTCUT_FUNCTION func = new PrideZo.OA_KEYBOARD_SHORTCUT_FUNCTION
            {
                modifier = modifiers,
                vKey = vkeys,
                signal = PrideZo.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG
            };
            return func;
        }
        /// <summary>
        /// Serializes SHORTCUT datastructure from the OACOMLib to a canonical string that can be stored in profiles.
        /// </summary>
        /// <param name="key">OA_KEYBOARD_SHORTCUT_FUNCTION structure from OACOMLib</param>
        private string SerializeShortcut(PrideZo.OA_KEYBOARD_SHORTCUT_FUNCTION key)
        {
            // Modifiers are encoded first, as Windows Forms virtual-key codes in the fixed order
            // shift, ctrl, alt, left GUI, right GUI, followed by the nonzero key slots. Only these
            // five flags are tested, so any other modifier bit contributes nothing to the string.
            List<uint> encoded = new List<uint>();
            if (key.modifier.HasFlag(PrideZo.oaModifierKey.OA_MODIFIER_KEY_LEFT_SHIFT))
                encoded.Add((uint)Keys.ShiftKey);
            if (key.modifier.HasFlag(PrideZo.oaModifierKey.OA_MODIFIER_KEY_LEFT_CTRL))
                encoded.Add((uint)Keys.ControlKey);
            if (key.modifier.HasFlag(PrideZo.oaModifierKey.OA_MODIFIER_KEY_LEFT_ALT))
                encoded.Add((uint)Keys.Menu);
            if (key.modifier.HasFlag(PrideZo.oaModifierKey.OA_MODIFIER_KEY_LEFT_GUI))
                encoded.Add((uint)Keys.LWin);
            if (key.modifier.HasFlag(PrideZo.oaModifierKey.OA_MODIFIER_KEY_RIGHT_GUI))
                encoded.Add((uint)Keys.RWin);
            // Zero slots are dropped, so a modifier-only shortcut such as MakeKey(LEFT_CTRL)
            // serializes as just "17".
            encoded.AddRange(key.vKey.Where(k => k != 0));
            // Example: LEFT_CTRL | LEFT_SHIFT with Keys.Left gives "16,17,37", with shift before
            // ctrl however the flags were combined. The result is empty only when no tested flag
            // and no key is set, and AssignDeviceProfile treats an empty value as disable.
            return String.Join<uint>(",", encoded);
        }


        /// <summary>
        /// Helper function to convert boolean values a RM device can store in its profiles (1 or 0)
        /// </summary>
        /// <param name="b">Value to convert into OACOMLib representation</param>
        private string Boolify(bool b)
        {
            // Profile booleans are the strings "1" and "0". The readers in AssignDeviceProfile
            // compare against these exact strings, for example general_scrollfunctions == "1".
            return b ? "1" : "0";
        }

        /// <summary>
        /// Fetch current device properties that can be synced from the server
        /// </summary>
        /// <returns>Dictionary of the currently synced properties</returns>
        public override JObject GetCurrentDeviceProfile()
        {
            // Only device keys beginning with "rm" produce a profile. Any other key returns null
            // rather than an empty object, so callers must handle null.
            if (!this.CurrentDeviceKey.StartsWith("rm"))
            {
                return null;
            }
            // Every value is a string, so the JObject built at the end holds string properties,
            // including numeric ones such as "2" or "-1".
            Dictionary<string, string> properties = new Dictionary<string, string>();
            // volmap turns the device beep enum into the profile's 1 to 3 volume scale. ON maps to
            // "1", so a beep that is on without a volume level reports volume 1. Looking up a
            // value missing from this map throws KeyNotFoundException.
            Dictionary<PrideZo.oaBeepSounds, string> volmap = new Dictionary<PrideZo.oaBeepSounds, string>
            {
                { PrideZo.oaBeepSounds.OA_BEEPSOUND_OFF, "1" },
                { PrideZo.oaBeepSounds.OA_BEEPSOUND_ON, "1" },
                { PrideZo.oaBeepSounds.OA_BEEPSOUND_VOLUME1, "1" },
                { PrideZo.oaBeepSounds.OA_BEEPSOUND_VOLUME2, "2" },
                { PrideZo.oaBeepSounds.OA_BEEPSOUND_VOLUME3, "3" }
            };

            // First: general_beep
            // Need to convert the ON/OFF is the flag is available
            properties.Add("general_beep", Boolify(this.rmSettings.Basic_General_BeepSound != PrideZo.oaBeepSounds.OA_BEEPSOUND_OFF));
            // general_beep_volume is written only when the beep is on, so a profile read from a
            // silent device has no volume key. When AssignDeviceProfile later finds no volume, it
            // falls back to OFF.
            if (this.rmSettings.Basic_General_BeepSound != PrideZo.oaBeepSounds.OA_BEEPSOUND_OFF)
            {
                properties.Add("general_beep_volume", volmap[this.rmSettings.Basic_General_BeepSound]);
            }

            // Second: general_clicklock AND general_clicklock_time
            // The clicklock is only on if it's not off (the common case)
            // The clicklock value is in milliseconds. This appears to be a config setting
            // only (no 1asy API to determine this value). If the value isn't present in
            // the config file, it won't ever be uploaded. The server can respond with 500ms
            // which seems to be common in this use case OR we ignore it (also common). 
            if (this.rmCapabilities.Basic_General_Mouse_Available)
            {
                // A clicklock of 0 counts as off. A positive value is also reported as the delay,
                // so 500 gives general_clicklock "1" and general_clicklock_delay "500".
                properties.Add("general_clicklock", Boolify(this.rmSettings.Basic_General_ClickLock != 0));
                if (this.rmSettings.Basic_General_ClickLock > 0)
                {
                    properties.Add("general_clicklock_delay", this.rmSettings.Basic_General_ClickLock.ToString());
                }
            }

            // Third: general_powermode
            properties.Add("general_powermode", Boolify(this.rmSettings.Basic_General_PowerMode == PrideZo.oaPowerMode.OA_POWERMODE_LOWPOWER));

            // Fourth: general_scrollfunctions
            // To enable, need all of the three scroll functions mapped as such
            properties.Add("general_scrollfunctions",
                Boolify(this.rmSettings[PrideZo.oaButtonID.OA_BUTTONID_FUNC_A] == PrideZo.oaFunctionID.OA_FUNCTIONID_SCROLLUP &&
                this.rmSettings[PrideZo.oaButtonID.OA_BUTTONID_FUNC_B] == PrideZo.oaFunctionID.OA_FUNCTIONID_SCROLLDOWN &&
                this.rmSettings[PrideZo.oaButtonID.OA_BUTTONID_FUNC_C] == PrideZo.oaFunctionID.OA_FUNCTIONID_MOUSE_WHEEL));

            // Fifth: general_suppresskeypress
            properties.Add("general_suppresskeypress", Boolify(this.rmSettings.Basic_General_ButtonClickSuppression));

            // sixth: general_trackball and general_trackball_sensitivity
            Dictionary<PrideZo.oaTrackBallSensitivity, string> tbmap = new Dictionary<PrideZo.oaTrackBallSensitivity, string>
            {
                { PrideZo.oaTrackBallSensitivity.OA_TRACKBALLSENS_SLOWEST, "-2" },
                { PrideZo.oaTrackBallSensitivity.OA_TRACKBALLSENS_SLOW, "-1" },
                { PrideZo.oaTrackBallSensitivity.OA_TRACKBALLSENS_STANDARD, "0" },
                { PrideZo.oaTrackBallSensitivity.OA_TRACKBALLSENS_FAST, "1" },
                { PrideZo.oaTrackBallSensitivity.OA_TRACKBALLSENS_FASTEST, "2" }
            };
            // Trackball state and sensitivity are read only on devices that report a mouse, the
            // same guard as clicklock. tbmap turns the five sensitivity levels into -2 to 2, so
            // FAST gives "1". A level outside the map throws KeyNotFoundException.
            if (this.rmCapabilities.Basic_General_Mouse_Available)
            {
                properties.Add("general_trackball", Boolify(this.rmSettings.Basic_General_EnableTrackBall));
                properties.Add("general_trackball_sensitivity", tbmap[this.rmSettings.Basic_General_TrackBallSensitivity]);
            }
            
            // seventh: AUTOMUTE and HANDSFREE
            properties.Add("recording_automute", Boolify(this.rmSettings.Basic_General_MicMotionControl == PrideZo.oaMicMotionControl.OA_MICMOTION_AUTO_MUTE));
            // Each recording flag is "1" only for one enum value: auto-mute for motion control,
            // automatic detection for the stand. Every other setting of those properties reads as
            // "0".
            properties.Add("recording_handsfree", Boolify(this.rmSettings.Basic_General_MicStandDetection == PrideZo.oaMicStandDetection.OA_MICSTAND_DETECT_AUTO));
            
            // eighth: recording_scenemode
            int me = 0;
            // The active microphone profile becomes scene mode 0 to 2 for the three presets.
            // Anything else, including any customized slot, reports 3. AssignDeviceProfile maps 3
            // back to CUSTOMIZED_1, so a device on another customized slot returns to slot 1 after
            // a round trip.
            switch (this.rmSettings.Basic_MicSetting_ActiveProfile) {
                case PrideZo.oaMicSettingProfileType.OA_MICSETTING_PRESET_SPEECHRECO: me = 0;
                    break;
                case PrideZo.oaMicSettingProfileType.OA_MICSETTING_PRESET_NOISYENV_FOR_SPEECHRECO: me = 1;
                    break;
                case PrideZo.oaMicSettingProfileType.OA_MICSETTING_PRESET_NOISYENV_FOR_CLASSICDICT: me = 2;
                    break;
                default:
                    me = 3;
                    break;
            }
            properties.Add("recording_scenemode", me.ToString());

            // ninth: recording_scenemode_custom
            var mics = new PrideZo.oaMicSettingProfileType[] {
                PrideZo.oaMicSettingProfileType.OA_MICSETTING_CUSTOMIZED_1,
                PrideZo.oaMicSettingProfileType.OA_MICSETTING_CUSTOMIZED_2,
                PrideZo.oaMicSettingProfileType.OA_MICSETTING_CUSTOMIZED_3,
                PrideZo.oaMicSettingProfileType.OA_MICSETTING_CUSTOMIZED_4,
                PrideZo.oaMicSettingProfileType.OA_MICSETTING_CUSTOMIZED_5
            };
            // dirmap and noisemap list the levels in ascending order, so Array.IndexOf gives the
            // profile number: OFF 0, LOW 1, MIDDLE 2, HIGH 3. A level not in the array yields -1,
            // which is stored as the string "-1".
            var dirmap = new PrideZo.oaMicSettingDirectivity[] {
                PrideZo.oaMicSettingDirectivity.OA_MICSETTING_DIRECTIVITY_OFF,
                PrideZo.oaMicSettingDirectivity.OA_MICSETTING_DIRECTIVITY_LOW,
                PrideZo.oaMicSettingDirectivity.OA_MICSETTING_DIRECTIVITY_MIDDLE,
                PrideZo.oaMicSettingDirectivity.OA_MICSETTING_DIRECTIVITY_HIGH
            };
            var noisemap = new PrideZo.oaMicSettingNoiseCancel[] {
                PrideZo.oaMicSettingNoiseCancel.OA_MICSETTING_NOISECANCEL_OFF,
                PrideZo.oaMicSettingNoiseCancel.OA_MICSETTING_NOISECANCEL_LOW,
                PrideZo.oaMicSettingNoiseCancel.OA_MICSETTING_NOISECANCEL_MIDDLE,
                PrideZo.oaMicSettingNoiseCancel.OA_MICSETTING_NOISECANCEL_HIGH
            };
            // Only customized slots that the capability flags mark as supported add keys, suffixed
            // with slot number i + 1; the second array entry produces
            // recording_directionality_custom_2. For a slot with HIGH directivity, MIDDLE noise
            // cancel and nonzero gain, the three values are "3", "2" and "1".
            for (int i = 0; i < mics.Length; i ++) {
                if (this.rmCapabilities.Basic_MicSetting_ProfileType_Supported.HasFlag(mics[i])) {
                    var v = this.rmSettings.get_Basic_MicSetting_Profile(mics[i]);
                    properties.Add(String.Format("recording_directionality_custom_{0}", i + 1), Array.IndexOf(dirmap, v.directivity).ToString());
                    properties.Add(String.Format("recording_noisecancellation_custom_{0}", i + 1), Array.IndexOf(noisemap, v.noiseCancel).ToString());
                    // Any nonzero autoGain counts as on. AssignDeviceProfile writes -1 for on,
                    // which reads back here as "1".
                    properties.Add(String.Format("recording_gaincontrol_custom_{0}", i + 1), Boolify(v.autoGain != 0));
                }
            }

            // JObject.FromObject produces one string property per dictionary key. Settings skipped
            // above are absent from the result rather than empty.
            return (JObject)JObject.FromObject(properties);
        }


        /// <summary>
        /// Selects which key layout AssignRmPreset writes. Only Dragon is tested there, so Windows
        /// is what every other value produces.
        /// </summary>
        internal enum PresetMode
        {
            Windows,
            Dragon
        }


        /// <summary>
        /// Wrapper function for producing groups of keyfunction settings. 
        /// </summary>
        /// <param name="mode">Function group to assign to the device</param>
        /// <param name="deviceProperties">Current profile properties from the server</param>
        private void AssignRmPreset(PresetMode mode, Dictionary<string, string> deviceProperties)
        {
            // Writes serialized shortcuts or bracketed tokens into "_preset"-suffixed keys of
            // deviceProperties, replacing any value the server sent for those keys.
            // AssignDeviceProfile calls this before it enumerates the dictionary, because adding
            // keys during a foreach over a Dictionary throws InvalidOperationException. Keys the
            // branches below don't write, such as keyfunction_stop_3_preset on a non-slide device,
            // keep whatever the server sent.
            if (mode == PresetMode.Dragon)
            {
                /* Set up for Dragon. The settings look weird because prior to Stenomic 4.0, many of the DNS functions
                * had preset mappings already on the device and we have to explicitly disable the functions. Because
                * the Stenomic 1.x/2.x/3.x uses Keyboard Mapped events, those events can be mapped to anything. Hence
                * the disable states */
                deviceProperties["keyfunction_new_1_preset"] = SerializeShortcut(MakeKey(PrideZo.oaModifierKey.OA_MODIFIER_KEY_LEFT_SHIFT, Keys.Tab));
                // MakeKey(Keys.Tab) serializes to "9", and the LEFT_SHIFT + Tab entry above gives
                // "16,9". These strings are what ConvertShortkey later receives when the preset
                // keys are applied.
                deviceProperties["keyfunction_insert_over_6_preset"] = SerializeShortcut(MakeKey(Keys.Tab));
                deviceProperties["keyfunction_rec_2_preset"] = SerializeShortcut(MakeKey(Keys.Add));
                // Slide-type buttons get STOP, PLAY and REV disabled and INDEX on ctrl+shift+left.
                // Other button types put PLAY on Enter, REW on ctrl+shift+left and INDEX on
                // ctrl+shift+D.
                if (rmCapabilities.Basic_General_ButtonType == PrideZo.oaButtonType.OA_BUTTONTYPE_SLIDE)
                {
                    // "[Disable]" is one of the bracketed tokens the keyboard-mapping switch in
                    // AssignDeviceProfile matches to disable a button.
                    deviceProperties["keyfunction_stop_3_preset"] = "[Disable]";
                    deviceProperties["keyfunction_play_4_preset"] = "[Disable]";
                    deviceProperties["keyfunction_rev_5_preset"] = "[Disable]";
                    deviceProperties["keyfunction_index_22_preset"] = SerializeShortcut(MakeKey(PrideZo.oaModifierKey.OA_MODIFIER_KEY_LEFT_CTRL | PrideZo.oaModifierKey.OA_MODIFIER_KEY_LEFT_SHIFT, Keys.Left));
                }
                else
                {
                    deviceProperties["keyfunction_play_4_preset"] = SerializeShortcut(MakeKey(Keys.Enter));
                    deviceProperties["keyfunction_rew_7_preset"] = SerializeShortcut(MakeKey(PrideZo.oaModifierKey.OA_MODIFIER_KEY_LEFT_CTRL | PrideZo.oaModifierKey.OA_MODIFIER_KEY_LEFT_SHIFT, Keys.Left));
                    deviceProperties["keyfunction_index_22_preset"] = SerializeShortcut(MakeKey(PrideZo.oaModifierKey.OA_MODIFIER_KEY_LEFT_CTRL | PrideZo.oaModifierKey.OA_MODIFIER_KEY_LEFT_SHIFT, Keys.D));
                }
                // FF serializes as "16,17,78", shift and ctrl followed by the N key code.
                deviceProperties["keyfunction_ff_8_preset"] = SerializeShortcut(MakeKey(PrideZo.oaModifierKey.OA_MODIFIER_KEY_LEFT_CTRL | PrideZo.oaModifierKey.OA_MODIFIER_KEY_LEFT_SHIFT, Keys.N));

                // With a mouse, both mouse buttons and the trackball click get mouse events.
                // Without one, FA to FC take shortcuts instead. The mouse-button preset keys are
                // still skipped in AssignDeviceProfile unless general_mousebuttons is "3".
                if (rmCapabilities.Basic_General_Mouse_Available)
                {
                    deviceProperties["keyfunction_mouse_l_11_preset"] = "[Mouse Left]";
                    deviceProperties["keyfunction_mouse_r_12_preset"] = "[Mouse Right]";
                    // The trackball button also produces a left click, so pressing the trackball
                    // acts like the left mouse button.
                    deviceProperties["keyfunction_trackball_26_preset"] = "[Mouse Left]";
                }
                else
                {
                    deviceProperties["keyfunction_fa_23_preset"] = SerializeShortcut(MakeKey(PrideZo.oaModifierKey.OA_MODIFIER_KEY_LEFT_CTRL | PrideZo.oaModifierKey.OA_MODIFIER_KEY_LEFT_SHIFT, Keys.D));
                    deviceProperties["keyfunction_fb_24_preset"] = SerializeShortcut(MakeKey(PrideZo.oaModifierKey.OA_MODIFIER_KEY_LEFT_CTRL | PrideZo.oaModifierKey.OA_MODIFIER_KEY_LEFT_SHIFT, Keys.T));
                    deviceProperties["keyfunction_fc_25_preset"] = SerializeShortcut(MakeKey(PrideZo.oaModifierKey.OA_MODIFIER_KEY_LEFT_CTRL | PrideZo.oaModifierKey.OA_MODIFIER_KEY_LEFT_SHIFT, Keys.H));
                }
                // F1 and F3 get modifier-only shortcuts: LEFT_CTRL serializes to "17" and
                // LEFT_SHIFT to "16".
                deviceProperties["keyfunction_f1_13_preset"] = SerializeShortcut(MakeKey(PrideZo.oaModifierKey.OA_MODIFIER_KEY_LEFT_CTRL));
                deviceProperties["keyfunction_f2_14_preset"] = SerializeShortcut(MakeKey(PrideZo.oaModifierKey.OA_MODIFIER_KEY_LEFT_CTRL | PrideZo.oaModifierKey.OA_MODIFIER_KEY_LEFT_SHIFT, Keys.T));
                deviceProperties["keyfunction_f3_15_preset"] = SerializeShortcut(MakeKey(PrideZo.oaModifierKey.OA_MODIFIER_KEY_LEFT_SHIFT));
                // Only the device key "rm4110s" gets a shortcut on F4; every other key disables
                // it.
                if (this.CurrentDeviceKey == "rm4110s") // Stenomic32
                {
                    deviceProperties["keyfunction_f4_16_preset"] = SerializeShortcut(MakeKey(PrideZo.oaModifierKey.OA_MODIFIER_KEY_LEFT_CTRL | PrideZo.oaModifierKey.OA_MODIFIER_KEY_LEFT_SHIFT, Keys.D));
                }
                else
                {
                    deviceProperties["keyfunction_f4_16_preset"] = "[Disable]";
                }
                // BACK is disabled in both layouts.
                deviceProperties["keyfunction_back_17_preset"] = "[Disable]";
            }
            else
            {
                /* Default to Windows */
                deviceProperties["keyfunction_new_1_preset"] = SerializeShortcut(MakeKey(PrideZo.oaModifierKey.OA_MODIFIER_KEY_LEFT_CTRL, Keys.Left));
                // This layout has the same slide/non-slide and mouse/no-mouse splits as the branch
                // above, so the same set of keys is written and only the shortcuts differ. NEW
                // uses ctrl+left ("17,37") and INSERT ctrl+right ("17,39").
                deviceProperties["keyfunction_insert_over_6_preset"] = SerializeShortcut(MakeKey(PrideZo.oaModifierKey.OA_MODIFIER_KEY_LEFT_CTRL, Keys.Right));
                deviceProperties["keyfunction_rec_2_preset"] = SerializeShortcut(MakeKey(PrideZo.oaModifierKey.OA_MODIFIER_KEY_LEFT_CTRL, Keys.LWin));
                if (rmCapabilities.Basic_General_ButtonType == PrideZo.oaButtonType.OA_BUTTONTYPE_SLIDE)
                {
                    deviceProperties["keyfunction_stop_3_preset"] = "[Disable]";
                    deviceProperties["keyfunction_play_4_preset"] = "[Disable]";
                    deviceProperties["keyfunction_rev_5_preset"] = "[Disable]";
                    deviceProperties["keyfunction_index_22_preset"] = SerializeShortcut(MakeKey(PrideZo.oaModifierKey.OA_MODIFIER_KEY_LEFT_CTRL | PrideZo.oaModifierKey.OA_MODIFIER_KEY_LEFT_SHIFT, Keys.Left));
                }
                else
                {
                    deviceProperties["keyfunction_play_4_preset"] = SerializeShortcut(MakeKey(Keys.Enter));
                    deviceProperties["keyfunction_rew_7_preset"] = SerializeShortcut(MakeKey(PrideZo.oaModifierKey.OA_MODIFIER_KEY_LEFT_CTRL | PrideZo.oaModifierKey.OA_MODIFIER_KEY_LEFT_SHIFT, Keys.Left));
                    // On non-slide buttons INDEX is plain Tab here, serialized as "9".
                    deviceProperties["keyfunction_index_22_preset"] = SerializeShortcut(MakeKey(Keys.Tab));
                }

                // FF serializes as "16,17,39", shift and ctrl plus the right-arrow code.
                deviceProperties["keyfunction_ff_8_preset"] = SerializeShortcut(MakeKey(PrideZo.oaModifierKey.OA_MODIFIER_KEY_LEFT_CTRL | PrideZo.oaModifierKey.OA_MODIFIER_KEY_LEFT_SHIFT, Keys.Right));
                /* Per defaults, the stenomics do not configure the mouse on mouse
                 * to enable on tactile */
                if (rmCapabilities.Basic_General_Mouse_Available)
                {
                    // These bracketed values are mouse-event tokens that AssignDeviceProfile turns
                    // into mouse functions rather than shortcuts.
                    deviceProperties["keyfunction_mouse_l_11_preset"] = "[Mouse Left]";
                    deviceProperties["keyfunction_mouse_r_12_preset"] = "[Mouse Right]";
                    deviceProperties["keyfunction_trackball_26_preset"] = "[Mouse Left]";
                }
                else
                {
                    // Keys.Prior and Keys.Next are the Page Up and Page Down virtual keys, 33 and
                    // 34, so FA and FC serialize to "33" and "34".
                    deviceProperties["keyfunction_fa_23_preset"] = SerializeShortcut(MakeKey(Keys.Prior));
                    // Left GUI plus C serializes as "91,67".
                    deviceProperties["keyfunction_fb_24_preset"] = SerializeShortcut(MakeKey(PrideZo.oaModifierKey.OA_MODIFIER_KEY_LEFT_GUI, Keys.C));
                    deviceProperties["keyfunction_fc_25_preset"] = SerializeShortcut(MakeKey(Keys.Next));
                }
                deviceProperties["keyfunction_f1_13_preset"] = SerializeShortcut(MakeKey(PrideZo.oaModifierKey.OA_MODIFIER_KEY_LEFT_CTRL, Keys.C));
                deviceProperties["keyfunction_f2_14_preset"] = SerializeShortcut(MakeKey(PrideZo.oaModifierKey.OA_MODIFIER_KEY_LEFT_GUI, Keys.Up));
                deviceProperties["keyfunction_f3_15_preset"] = SerializeShortcut(MakeKey(PrideZo.oaModifierKey.OA_MODIFIER_KEY_LEFT_CTRL, Keys.V));
                // ALT + F4 serializes as "18,115", Keys.Menu being the Alt key code.
                deviceProperties["keyfunction_f4_16_preset"] = SerializeShortcut(MakeKey(PrideZo.oaModifierKey.OA_MODIFIER_KEY_LEFT_ALT, Keys.F4));
                // BACK is disabled whichever button type or mouse capability the device has.
                deviceProperties["keyfunction_back_17_preset"] = "[Disable]";
            }
        }

        /// <summary>
        /// Sets the fetched profile property values onto the device. 
        /// Most of the properties are simple to set but we need special processing for Scroll Functions, Mouse Buttons and Clicklock
        /// </summary>
        /// <param name="deviceProperties">Properties to sync</param>
        /// <returns>Success value if the properties could be set</returns>
        public override ProfileSyncStatus AssignDeviceProfile(Dictionary<string, string> deviceProperties)
        {
            // beepvalue holds the supported beep sounds as flags. A chosen beep level is written
            // only when this value contains it.
            PrideZo.oaBeepSounds beepvalue = this.rmCapabilities.Basic_General_BeepSounds_Supported;
            // buttons and functions are fixed 64-entry buffers that the capability calls fill
            // through a ref to their first element. Entries the device does not fill keep the
            // enum's default value. Later Array.IndexOf checks against these buffers decide
            // whether a button or function is reported as unsupported.
            PrideZo.oaButtonID[] buttons = new PrideZo.oaButtonID[64];
            PrideZo.oaFunctionID[] functions = new PrideZo.oaFunctionID[64];
            PrideZo.oaRmButtonMode buttonmode = this.rmCapabilities.Basic_General_ButtonMode_Supported;
            this.rmCapabilities.Basic_CustomButton_CustomizableButtons_List(64, ref buttons[0]);
            this.rmCapabilities.Basic_CustomButton_Functions_List(64, ref functions[0]);
            /* Before handling keyfunction's on the device, get the keyfunction_usb value and set the device into keyboard or event mode
             * Needs to happen before keyfunctions are actually mapped to keys */
            bool isStenomic = this.CurrentDeviceKey.StartsWith("rm4");
            // isStenomic is true for device keys starting with "rm4"; only those devices use
            // mode-suffixed keyfunction keys and keyboard-style mappings. global keeps the
            // general_usb value for the whole loop and stays null when that key is absent.
            String global = null;
            /* Stenomic Mode: Minoza corresponds to Event Mapped, other two are Keyboard Mapped. When using Presets
             * need to set up all the events separately. */
            if (isStenomic && deviceProperties.TryGetValue("general_usb", out global))
            {
                // "minoza" selects event mode, and every other value, including "custom", selects
                // keyboard mode. The mode is set here, before the loop maps any button. Only
                // "windows" and "dragon" produce presets.
                rmSettings.Basic_General_ButtonMode = global == "minoza" ? PrideZo.oaRmButtonMode.OA_BUTTONMODE_EVENT : PrideZo.oaRmButtonMode.OA_BUTTONMODE_KEYBOARD;
                // Presets are generated here, before the foreach below begins, since
                // AssignRmPreset adds keys to the dictionary being enumerated later.
                switch (global)
                {
                    case "windows":
                        AssignRmPreset(PresetMode.Windows, deviceProperties);
                        break;
                    case "dragon":
                        AssignRmPreset(PresetMode.Dragon, deviceProperties);
                        break;
                }
                // A fixed en-US culture without user overrides keeps title-casing independent of
                // user settings, so "windows" is logged as "Windows".
                CultureInfo ci = new CultureInfo("en-US", false);
                TextInfo ti = ci.TextInfo;
                Log.Info(this.logComponent, "Device Button Mode: " + ti.ToTitleCase(global), Log.Meta.Message);
            }
            /* Mouse buttons */
            deviceProperties.TryGetValue("general_mousebuttons", out String isswapped);
            // Entries are applied one at a time in the dictionary's enumeration order. isswapped,
            // read just above from general_mousebuttons, gates the per-key mouse-button mappings.
            // The scroll-function and mouse-button blocks run after the loop, so they override any
            // loop mapping of the same buttons. A continue skips both the log line and
            // StepProgress for that entry.
            foreach (var setting in deviceProperties)
            {
                // label collects the text logged for this entry, and errlabel, when set, is logged
                // as an error instead. An entry that leaves both empty logs nothing but still
                // steps progress.
                string label = "";
                string errlabel = null;
                switch (setting.Key)
                {
                    case "general_username":
                        // ToUpper runs first, so lowercase umlauts become uppercase before the
                        // replacements: "Müller" becomes "MUELLER". ToUpper uses the current
                        // culture.
                        String username = setting.Value.ToUpper().Replace("Ö", "OE").Replace("Ü", "UE").Replace("Ä", "AE");
                        label = "General Username: " + username;
                        // The user name goes onto the device object itself, not onto rmSettings.
                        this.currentDevice.UserID = username;
                        break;
                    case "general_suppresskeypress":
                        // LookupMetavalue converts the string for this key into the target type.
                        // The label then reads the stored value back from rmSettings instead of
                        // echoing the input.
                        this.rmSettings.Basic_General_ButtonClickSuppression = setting.Key.LookupMetavalue<bool>(setting.Value);
                        label = "General Suppresskey: " + this.rmSettings.Basic_General_ButtonClickSuppression.ToDisplayString();
                        break;
                    case "general_volumecontrol":
                        this.rmSettings.Basic_General_EnableVolumeControl = setting.Key.LookupMetavalue<bool>(setting.Value);
                        label = "General Volume Control: " + this.rmSettings.Basic_General_EnableVolumeControl.ToDisplayString();
                        break;
                    case "recording_automute":
                        // The flag becomes a motion-control enum value chosen by LookupMetavalue
                        // for this key. GetCurrentDeviceProfile reports "1" only for AUTO_MUTE.
                        this.rmSettings.Basic_General_MicMotionControl = setting.Key.LookupMetavalue<PrideZo.oaMicMotionControl>(setting.Value);
                        label = "Auto Mute: " + this.rmSettings.Basic_General_MicMotionControl.ToDisplayString();
                        break;
                    case "recording_handsfree":
                        // GetCurrentDeviceProfile reports "1" only for DETECT_AUTO, so the
                        // converted value decides how this setting reads back.
                        this.rmSettings.Basic_General_MicStandDetection = setting.Key.LookupMetavalue<PrideZo.oaMicStandDetection>(setting.Value);
                        label = "Hands Free Mode: " + this.rmSettings.Basic_General_MicStandDetection.ToDisplayString();
                        break;
                    case "general_beep":
                        try
                        {
                            string volume;
                            // A missing general_beep_volume leaves volume null, and the switch
                            // then takes the default OFF case.
                            deviceProperties.TryGetValue("general_beep_volume", out volume);
                            PrideZo.oaBeepSounds enumvolume;
                            switch (volume)
                            {
                                case "1":
                                    enumvolume = PrideZo.oaBeepSounds.OA_BEEPSOUND_VOLUME1;
                                    volume = "1";
                                    break;
                                case "2":
                                    enumvolume = PrideZo.oaBeepSounds.OA_BEEPSOUND_VOLUME2;
                                    volume = "2";
                                    break;
                                case "3":
                                    enumvolume = PrideZo.oaBeepSounds.OA_BEEPSOUND_VOLUME3;
                                    volume = "3";
                                    break;
                                default:
                                    enumvolume = PrideZo.oaBeepSounds.OA_BEEPSOUND_OFF;
                                    break;
                            }
                            // Any general_beep other than "1" forces OFF whatever the volume, so
                            // "0" with volume "3" turns the beep off. Example: general_beep "1"
                            // with volume "2" selects VOLUME2 and logs "General Beep: ON with
                            // Volume 2".
                            if (setting.Value != "1")
                            {
                                enumvolume = PrideZo.oaBeepSounds.OA_BEEPSOUND_OFF;
                            }
                            // The level is written only if the supported flags include it.
                            // Otherwise nothing is written, label stays empty and nothing is
                            // logged for this entry.
                            if (beepvalue.HasFlag(enumvolume))
                            {
                                if (enumvolume == PrideZo.oaBeepSounds.OA_BEEPSOUND_OFF) {
                                    label = "General Beep: OFF";
                                } else {
                                    label = "General Beep: ON with Volume " + volume;
                                }
                                this.rmSettings.Basic_General_BeepSound = enumvolume;
                            }
                        }
                        catch
                        {
                            // An exception from the settings calls becomes an error log line
                            // instead of stopping the sync.
                            errlabel = "Could not store Beep Attribute";
                        }
                        break;
                    case "general_trackball":
                        // The trackball flag is applied even on devices without a mouse.
                        // GetCurrentDeviceProfile reads it back only when the capabilities report
                        // a mouse.
                        this.rmSettings.Basic_General_EnableTrackBall = setting.Key.LookupMetavalue<bool>(setting.Value);
                        label = "General Trackball: " + this.rmSettings.Basic_General_EnableTrackBall.ToDisplayString();
                        break;
                    case "general_trackball_sensitivity":
                        // The sensitivity string is converted by LookupMetavalue;
                        // GetCurrentDeviceProfile reports the five levels as -2 to 2.
                        this.rmSettings.Basic_General_TrackBallSensitivity = setting.Key.LookupMetavalue<PrideZo.oaTrackBallSensitivity>(setting.Value);
                        label = "General Trackball Sensitivity: " + this.rmSettings.Basic_General_TrackBallSensitivity.ToDisplayString();
                        break;
                    case "general_clicklock":
                        // A value of "0" means off with delay 0. Any other value reads
                        // general_clicklock_delay through the dictionary indexer, so a missing
                        // delay throws KeyNotFoundException and a non-numeric one FormatException,
                        // and neither is caught here. Example: "1" with delay "500" stores 500 and
                        // logs "General Clicklock: ON - 500ms". "1" with delay "0" logs OFF.
                        uint param = (setting.Value == "0") ? 0 : uint.Parse(deviceProperties["general_clicklock_delay"]);
                        if (param > 0)
                            label = String.Format("General Clicklock: ON - {0}ms", param);
                        else
                            label = "General Clicklock: OFF";

                        this.rmSettings.Basic_General_ClickLock = param;
                        break;
                    case "general_powermode":
                        PrideZo.oaPowerMode mode;
                        string modestring = null;
                        // Only "0" and "1" are accepted. Any other value continues the loop,
                        // skipping the write, the log line and the progress step.
                        switch (setting.Value)
                        {
                            case "0":
                                mode = PrideZo.oaPowerMode.OA_POWERMODE_STANDARD;
                                modestring = "Standard";
                                break;
                            case "1":
                                mode = PrideZo.oaPowerMode.OA_POWERMODE_LOWPOWER;
                                modestring = "Low Power";
                                break;
                            default:
                                continue;
                        }
                        // Low power is the only mode that GetCurrentDeviceProfile reports as "1".
                        this.rmSettings.Basic_General_PowerMode = mode;
                        label = "General Power Mode: " + modestring;
                        break;
                    case "recording_scenemode":
                        PrideZo.oaMicSettingProfileType micProfileT;
                        string profileType = null;
                        // micSP stays null for the customized mode, so "3" changes only the active
                        // profile and leaves the slot's stored levels alone.
                        PrideZo.OA_MICSETTINGPROFILE? micSP = null;
                        try {
                            // Presets "0" to "2" make a preset active and also write fixed levels
                            // into CUSTOMIZED_1; "2", for example, writes HIGH directivity, HIGH
                            // noise cancel and gain off. Unknown values continue the loop without
                            // a log line or progress step.
                            switch (setting.Value)
                            {
                                case "0":
                                    micProfileT = PrideZo.oaMicSettingProfileType.OA_MICSETTING_PRESET_SPEECHRECO;
                                    profileType = "Quiet Environment";
                                    micSP = new PrideZo.OA_MICSETTINGPROFILE {
                                        directivity = PrideZo.oaMicSettingDirectivity.OA_MICSETTING_DIRECTIVITY_OFF,
                                        noiseCancel = PrideZo.oaMicSettingNoiseCancel.OA_MICSETTING_NOISECANCEL_OFF,
                                        autoGain = 0
                                    };
                                    break;
                                    
                                case "1":
                                    micProfileT = PrideZo.oaMicSettingProfileType.OA_MICSETTING_PRESET_NOISYENV_FOR_SPEECHRECO;
                                    profileType = "Noisy Environment (Speech Recogition)";
                                    micSP = new PrideZo.OA_MICSETTINGPROFILE {
                                        directivity = PrideZo.oaMicSettingDirectivity.OA_MICSETTING_DIRECTIVITY_HIGH,
                                        noiseCancel = PrideZo.oaMicSettingNoiseCancel.OA_MICSETTING_NOISECANCEL_MIDDLE,
                                        autoGain = 0
                                    };
                                    break;
                                case "2":
                                    micProfileT = PrideZo.oaMicSettingProfileType.OA_MICSETTING_PRESET_NOISYENV_FOR_CLASSICDICT;
                                    profileType = "Noisy Environment (Classic Dictation)";
                                    micSP = new PrideZo.OA_MICSETTINGPROFILE
                                    {
                                        directivity = PrideZo.oaMicSettingDirectivity.OA_MICSETTING_DIRECTIVITY_HIGH,
                                        noiseCancel = PrideZo.oaMicSettingNoiseCancel.OA_MICSETTING_NOISECANCEL_HIGH,
                                        autoGain = 0
                                    };
                                    break;
                                case "3":
                                    micProfileT = PrideZo.oaMicSettingProfileType.OA_MICSETTING_CUSTOMIZED_1;
                                    profileType = "Customized";
                                    break;
                                default:
                                    continue;
                            }

                            // The active profile is set before the profile write. If the second
                            // call throws, the catch labels the mode UNSUPPORTED although the
                            // active profile has already changed.
                            this.rmSettings.Basic_MicSetting_ActiveProfile = micProfileT;
                            if (micSP != null)
                            {
                                this.rmSettings.set_Basic_MicSetting_Profile(PrideZo.oaMicSettingProfileType.OA_MICSETTING_CUSTOMIZED_1, micSP.Value);
                            }
                        }
                        catch (Exception e)
                        {
                            Log.Debug(this.logComponent, "Unsupported property: Recording Scene Mode", e);
                            profileType = "UNSUPPORTED";
                        }
                        // Example: "1" logs "Recording Scene Mode: Noisy Environment (Speech
                        // Recogition)".
                        label = "Recording Scene Mode: " + profileType;

                        break;
                    default:
                        switch (setting.Key)
                        {
                            case "recording_gaincontrol_custom_1":
                            case "recording_gaincontrol_custom_2":
                            case "recording_gaincontrol_custom_3":
                            case "recording_gaincontrol_custom_4":
                            case "recording_gaincontrol_custom_5":
                                // The slot number is the text after the last underscore, and only
                                // slot 1 is applied; other slots continue, skipping log and
                                // progress. Each of these cases reads the profile, changes one
                                // field and writes it back, so the gain, noise and directionality
                                // keys for slot 1 keep each other's values. A recording_scenemode
                                // of "0" to "2" rewrites the whole slot, so whichever entry comes
                                // later in enumeration wins.
                                var progid = setting.Key.Split('_').Last();
                                if (progid != "1")
                                {
                                    continue;
                                }
                                var micprof = PrideZo.oaMicSettingProfileType.OA_MICSETTING_CUSTOMIZED_1;
                                var profname = "Customized 1";
                                try
                                {
                                    var gp = this.rmSettings.get_Basic_MicSetting_Profile(micprof);
                                    string gain;
                                    /* At the moment, 1asy only supports one custom profile. For now, force any setting for
                                     * that profile. This setting is still here for future support */
                                    switch (setting.Value)
                                    {
                                        // The gain switch accepts only "0" and "1".
                                        case "0":
                                            gp.autoGain = 0;
                                            gain = "OFF";
                                            break;
                                        case "1":
                                            // On is stored as -1 and off as 0;
                                            // GetCurrentDeviceProfile treats any nonzero value as
                                            // on.
                                            gp.autoGain = -1;
                                            gain = "ON";
                                            break;
                                        default:
                                            // Other values throw a COMException so the catch below
                                            // reports them as UNSUPPORTED, the same label a device
                                            // that rejects the profile call gets.
                                            throw new COMException();
                                    }
                                    this.rmSettings.set_Basic_MicSetting_Profile(micprof, gp);
                                    label = "Recording Scene " + profname + " Automatic Gain Control: " + gain;
                                }
                                catch (COMException e)
                                {
                                    label = "Recording Scene " + profname + " Automatic Gain Control: UNSUPPORTED";
                                }
                                break;
                           
                            case "recording_noisecancellation_custom_1":
                            case "recording_noisecancellation_custom_2":
                            case "recording_noisecancellation_custom_3":
                            case "recording_noisecancellation_custom_4":
                            case "recording_noisecancellation_custom_5":
                                // Same slot-1-only, read-modify-write pattern as the gain keys.
                                // The level is converted by LookupMetavalue, and only a
                                // COMException is turned into UNSUPPORTED.
                                var progid2 = setting.Key.Split('_').Last();
                                if (progid2 != "1")
                                {
                                    continue;
                                }
                                var micprof2 = PrideZo.oaMicSettingProfileType.OA_MICSETTING_CUSTOMIZED_1;
                                var profname2 = "Customized 1";
                                try
                                {
                                    var gp = this.rmSettings.get_Basic_MicSetting_Profile(micprof2);
                                    gp.noiseCancel = setting.Key.LookupMetavalue<PrideZo.oaMicSettingNoiseCancel>(setting.Value);
                                    this.rmSettings.set_Basic_MicSetting_Profile(micprof2, gp);
                                    label = "Recording Scene " + profname2 + " Noise Cancellation: " + gp.noiseCancel.ToDisplayString();
                                }
                                catch (COMException e)
                                {
                                    label = "Recording Scene " + profname2 + " Noise Cancellation: UNSUPPORTED";
                                }
                                break;

                            case "recording_directionality_custom_1":
                            case "recording_directionality_custom_2":
                            case "recording_directionality_custom_3":
                            case "recording_directionality_custom_4":
                            case "recording_directionality_custom_5":
                                // Same pattern again for directivity; the logged value is read
                                // back from the profile after the change.
                                var progid3 = setting.Key.Split('_').Last();
                                if (progid3 != "1")
                                {
                                    continue;
                                }
                                var micprof3 = PrideZo.oaMicSettingProfileType.OA_MICSETTING_CUSTOMIZED_1;
                                var profname3 = "Customized 1";
                                try
                                {
                                    var gp = this.rmSettings.get_Basic_MicSetting_Profile(micprof3);
                                    gp.directivity = setting.Key.LookupMetavalue<PrideZo.oaMicSettingDirectivity>(setting.Value);
                                    this.rmSettings.set_Basic_MicSetting_Profile(micprof3, gp);
                                    label = "Recording Scene " + profname3 + " Directionality: " + gp.directivity.ToDisplayString();
                                }
                                catch (COMException e)
                                {
                                    label = "Recording Scene " + profname3 + " Directionality: UNSUPPORTED";
                                }
                                break;

                            /* Don't combine any of these cases:
                             * Cuz I'm doing it in a specific order. */
                            default:
                                // Any key not handled above lands here. It counts as a button
                                // mapping only if it starts with "keyfunction" and does not end in
                                // "_adv". The "_adv" keys are side data, read only through
                                // TryGetValue when the signal method is chosen.
                                String s = setting.Key;
                                if (s.StartsWith("keyfunction") && !(s.EndsWith("_adv")))
                                {
                                    bool isPreset = false;
                                    if (isStenomic)
                                    {
                                        // Stenomic keys carry a mode suffix, and only "preset" or
                                        // the current general_usb value is accepted. For example,
                                        // with global "minoza", "keyfunction_play_4_minoza"
                                        // becomes "keyfunction_play_4" and
                                        // "keyfunction_play_4_windows" is skipped. When
                                        // general_usb is missing, global is null and only preset
                                        // keys pass.
                                        List<string> keyname = s.Split('_').ToList();
                                        if (keyname.Last() == "preset")
                                        {
                                            isPreset = true;
                                        }
                                        if ((keyname.Last() != global) && !isPreset)
                                        {
                                            continue;
                                        }
                                        keyname.RemoveAt(keyname.Count - 1);
                                        s = String.Join("_", keyname);
                                    }
                                    PrideZo.oaButtonID button; string buttonname;
                                    // Unknown button names are skipped without a log line or
                                    // progress step.
                                    if (!(MapButtonID(s, out button, out buttonname)))
                                        continue;
                                    // The two mouse buttons are mapped per key only when
                                    // general_mousebuttons is "3". In every other case they are
                                    // skipped here, and the block after the loop handles "0" to
                                    // "2".
                                    if ((button == PrideZo.oaButtonID.OA_BUTTONID_MOUSE_L || button == PrideZo.oaButtonID.OA_BUTTONID_MOUSE_R) && (isswapped != "3"))
                                        continue;
                                    // A button missing from the device's customizable list is
                                    // logged as unsupported. This break leaves the inner switch,
                                    // so neither mapping branch below runs.
                                    if (Array.IndexOf<PrideZo.oaButtonID>(buttons, button) < 0)
                                    {
                                        label = "Keyfunction " + buttonname + ": Unsupported button";
                                        break;
                                    }
                                    // Keyboard-style mapping runs for preset keys and, while
                                    // general_usb is "custom", for every key. Other keys fall past
                                    // this block.
                                    if (isStenomic) { 
                                        if (isPreset || (global == "custom"))
                                        {
                                            /* If the button is being set to a preset number, this means that the user
                                             * only changed the value of keyfunction_usb, and that we shouldn't actually
                                             * change the buttons 
                                             * or, global is set to the 'custom' value: 
                                             * that the user only changed the value of keyfunction_usb, 
                                             * and that we shouldn't actually change the buttons
                                             */
                                            bool disabled = false;
                                            // The switch below sets at most one of these four
                                            // nullables, or the disabled flag, and the write that
                                            // follows tests them in a fixed order.
                                            PrideZo.oaMultimediaKey? multimediaKey;
                                            PrideZo.oaMouseEvent? mouseEvent;
                                            PrideZo.oaMicFunctionEvent? microphoneFunction;
                                            PrideZo.OA_KEYBOARD_SHORTCUT_FUNCTION? buttonfunc;
                                            multimediaKey = null;
                                            mouseEvent = null;
                                            microphoneFunction = null;
                                            buttonfunc = null;
                                            PrideZo.oaSignalOutputMethod signalmethod;
                                            string buttons_adv;
                                            // The signal method is DOUBLE when the matching
                                            // advanced key, such as
                                            // "keyfunction_rec_2_custom_adv", is "1". Otherwise
                                            // REC, STOP and PLAY get SINGLE on non-slide buttons,
                                            // and everything else gets LONG. The non-short-circuit
                                            // | between the comparisons gives the same result as
                                            // ||.
                                            if (deviceProperties.TryGetValue(s + "_" + (isPreset ? "preset" : global) + "_adv", out buttons_adv) && (buttons_adv == "1"))
                                                signalmethod = PrideZo.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_DOUBLE;
                                            else if (((button == PrideZo.oaButtonID.OA_BUTTONID_REC | button == PrideZo.oaButtonID.OA_BUTTONID_STOP | button == PrideZo.oaButtonID.OA_BUTTONID_PLAY)
                                                 && (rmCapabilities.Basic_General_ButtonType != PrideZo.oaButtonType.OA_BUTTONTYPE_SLIDE)))
                                                signalmethod = PrideZo.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_SINGLE;
                                            else
                                                signalmethod = PrideZo.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG;
                                            // Bracketed tokens name multimedia keys, mouse events,
                                            // microphone events or disable. Any other nonempty
                                            // value is treated as a shortcut string such as
                                            // "16,17,37", and an empty value disables the button.
                                            switch (setting.Value)
                                            {
                                                case "[Previous Track]":
                                                    multimediaKey = PrideZo.oaMultimediaKey.OA_MULTIMEDIA_KEY_SCAN_PREV_TRACK;
                                                    break;
                                                case "[Next Track]":
                                                    multimediaKey = PrideZo.oaMultimediaKey.OA_MULTIMEDIA_KEY_SCAN_NEXT_TRACK;
                                                    break;
                                                case "[Stop]":
                                                    multimediaKey = PrideZo.oaMultimediaKey.OA_MULTIMEDIA_KEY_STOP;
                                                    break;
                                                case "[Play/Pause]":
                                                    multimediaKey = PrideZo.oaMultimediaKey.OA_MULTIMEDIA_KEY_PLAY_PAUSE;
                                                    break;
                                                case "[Mute]":
                                                    multimediaKey = PrideZo.oaMultimediaKey.OA_MULTIMEDIA_KEY_MUTE;
                                                    break;
                                                case "[Volume Up]":
                                                    multimediaKey = PrideZo.oaMultimediaKey.OA_MULTIMEDIA_KEY_VOLUME_INCREMENT;
                                                    break;
                                                case "[Volume Down]":
                                                    multimediaKey = PrideZo.oaMultimediaKey.OA_MULTIMEDIA_KEY_VOLUME_DECREMENT;
                                                    break;
                                                case "[Start Player]":
                                                    multimediaKey = PrideZo.oaMultimediaKey.OA_MULTIMEDIA_KEY_AL_CONSUMER_CONTROL_CONFIGURATION;
                                                    break;
                                                case "[Start Mail]":
                                                    multimediaKey = PrideZo.oaMultimediaKey.OA_MULTIMEDIA_KEY_AL_EMAIL_READER;
                                                    break;
                                                case "[Start Calculator]":
                                                    multimediaKey = PrideZo.oaMultimediaKey.OA_MULTIMEDIA_KEY_AL_CALCULATOR;
                                                    break;
                                                case "[My Computer]":
                                                    multimediaKey = PrideZo.oaMultimediaKey.OA_MULTIMEDIA_KEY_AL_LOCAL_BROWSER;
                                                    break;
                                                case "[Browser Search]":
                                                    multimediaKey = PrideZo.oaMultimediaKey.OA_MULTIMEDIA_KEY_AC_SEARCH;
                                                    break;
                                                case "[Browser Home]":
                                                    multimediaKey = PrideZo.oaMultimediaKey.OA_MULTIMEDIA_KEY_AC_HOME;
                                                    break;
                                                case "[Browser Back]":
                                                    multimediaKey = PrideZo.oaMultimediaKey.OA_MULTIMEDIA_KEY_AC_BACK;
                                                    break;
                                                case "[Browser Forward]":
                                                    multimediaKey = PrideZo.oaMultimediaKey.OA_MULTIMEDIA_KEY_AC_FORWARD;
                                                    break;
                                                case "[Browser Stop]":
                                                    multimediaKey = PrideZo.oaMultimediaKey.OA_MULTIMEDIA_KEY_AC_STOP;
                                                    break;
                                                case "[Browser Refresh]":
                                                    multimediaKey = PrideZo.oaMultimediaKey.OA_MULTIMEDIA_KEY_AC_REFRESH;
                                                    break;
                                                case "[Browser Bookmarks]":
                                                    multimediaKey = PrideZo.oaMultimediaKey.OA_MULTIMEDIA_KEY_AC_BOOKMARKS;
                                                    break;
                                                case "[Disable]":
                                                    disabled = true;
                                                    break;
                                                case "[Mouse Left]":
                                                    mouseEvent = PrideZo.oaMouseEvent.OA_MOUSE_EVENT_LEFT;
                                                    break;
                                                case "[Mouse Right]":
                                                    mouseEvent = PrideZo.oaMouseEvent.OA_MOUSE_EVENT_RIGHT;
                                                    break;
                                                case "[Mouse Middle]":
                                                    mouseEvent = PrideZo.oaMouseEvent.OA_MOUSE_EVENT_MIDDLE;
                                                    break;
                                                case "[Mouse Scroll Up]":
                                                    mouseEvent = PrideZo.oaMouseEvent.OA_MOUSE_EVENT_SCROLLUP;
                                                    break;
                                                case "[Mouse Scroll Down]":
                                                    mouseEvent = PrideZo.oaMouseEvent.OA_MOUSE_EVENT_SCROLLDOWN;
                                                    break;
                                                case "[Mic Toggle]":
                                                    microphoneFunction = PrideZo.oaMicFunctionEvent.OA_MIC_EVENT_TOGGLE;
                                                    break;
                                                case "[Mic On]":
                                                    microphoneFunction = PrideZo.oaMicFunctionEvent.OA_MIC_EVENT_MICON;
                                                    break;
                                                case "[Mic Off]":
                                                    microphoneFunction = PrideZo.oaMicFunctionEvent.OA_MIC_EVENT_MICOFF;
                                                    break;
                                                case "[Mic PTT]":
                                                    microphoneFunction = PrideZo.oaMicFunctionEvent.OA_MIC_EVENT_PUSH_TO_TALK;
                                                    break;
                                                default:
                                                    if (setting.Value != "")
                                                    {
                                                        var sco = new PrideZo.OA_KEYBOARD_SHORTCUT_FUNCTION
                                                        {
                                                            signal = signalmethod
                                                        };
                                                        // ConvertShortkey fills sco from the value and may
                                                        // also set label, which is then prefixed with the
                                                        // button name below.
                                                        ConvertShortkey(setting.Value, ref sco, ref label);
                                                        buttonfunc = sco;
                                                    }
                                                    else
                                                    {
                                                        disabled = true;
                                                    }
                                                    break;
                                            }
                                            try
                                            {
                                                // The checks run in this order, so each value puts
                                                // exactly one kind of function on the button.
                                                if (multimediaKey != null)
                                                {
                                                    // The multimedia key is passed as uint, with the
                                                    // same signal method chosen for shortcuts.
                                                    PrideZo.OA_KEYBOARD_MULTIMEDIA_FUNCTION MFnc = new PrideZo.OA_KEYBOARD_MULTIMEDIA_FUNCTION
                                                    {
                                                        signal = signalmethod,
                                                        multimediaKey = (uint)multimediaKey
                                                    };
                                                    this.rmSettings.set_Basic_KeyboardSetting_MultimediaFunction(button, MFnc);
                                                }
                                                else if (buttonfunc != null)
                                                {
                                                    // The nullable is unwrapped by a cast; the null
                                                    // check above guarantees it holds a value.
                                                    PrideZo.OA_KEYBOARD_SHORTCUT_FUNCTION Kfunc = (PrideZo.OA_KEYBOARD_SHORTCUT_FUNCTION)buttonfunc;
                                                    this.rmSettings.set_Basic_KeyboardSetting_ShortcutFunction(button, Kfunc);
                                                }
                                                else if (mouseEvent != null)
                                                {
                                                    this.rmSettings.set_Basic_KeyboardSetting_MouseFunction(button, (PrideZo.oaMouseEvent)mouseEvent);
                                                }
                                                else if (microphoneFunction != null)
                                                {
                                                    this.rmSettings.set_Basic_KeyboardSetting_MicrophoneFunction(button, (PrideZo.oaMicFunctionEvent)microphoneFunction);
                                                }
                                                else
                                                {
                                                    // Disabling works by assigning the button ID to
                                                    // Basic_KeyboardSetting_DisableFunction, one button
                                                    // per assignment, as the post-loop mouse block also
                                                    // does.
                                                    if (disabled)
                                                        this.rmSettings.Basic_KeyboardSetting_DisableFunction = button;
                                                }
                                                // Without a label from ConvertShortkey the raw value
                                                // is logged, for example "Keyfunction PLAY:
                                                // [Disable]".
                                                if (String.IsNullOrEmpty(label))
                                                    label = "Keyfunction " + buttonname + ": " + setting.Value;
                                                else
                                                    label = "Keyfunction " + buttonname + ": " + label;
                                            }
                                            catch (Exception e)
                                            {
                                                // An exception from the device setters is logged at
                                                // debug with the button and reported as an
                                                // unmappable button. The loop then moves on to the
                                                // next entry.
                                                Log.Debug(this.logComponent, String.Format("Error setting button {0}", button), e);
                                                label = "Keyfunction " + buttonname + ": ERROR - unmappable button?";
                                            }
                                            // This break leaves the inner switch, so a key mapped
                                            // in keyboard style never reaches the function-ID
                                            // branch below.
                                            break;
                                        }
                                    }
                                    // Non-Stenomic devices, and Stenomic devices in event mode
                                    // ("minoza"), map by function id. Here the value is a numeric
                                    // string resolved by MapFunctionID, and unknown ids are
                                    // skipped without a log line or progress step.
                                    if (!isStenomic || ((isStenomic && (global == "minoza"))))
                                    {
                                        PrideZo.oaFunctionID function;
                                        string name;
                                        if (!MapFunctionID(setting.Value, out function, out name))
                                            continue;
                                        // The function must appear in the device's function list;
                                        // otherwise only a label is logged and the button keeps
                                        // its mapping. Example: value "0" on keyfunction_new_1
                                        // writes OA_FUNCTIONID_NEW to OA_BUTTONID_NEW and logs
                                        // "Keyfunction NEW: NEW".
                                        if (Array.IndexOf<PrideZo.oaFunctionID>(functions, function) < 0)
                                        {
                                            label = "Keyfunction " + buttonname + ": " + name + ": Unsupported button";
                                        }
                                        else
                                        {
                                            // The settings indexer maps a button to a function ID.
                                            // GetCurrentDeviceProfile reads the same indexer for
                                            // its scroll-function check.
                                            this.rmSettings[button] = function;
                                            label = "Keyfunction " + buttonname + ": " + name;
                                        }
                                    }
                                }
                                break;
                        }
                        break;
                    
                }
                // errlabel takes precedence: when it is set, only the error is logged, even if
                // label is also set.
                if (!String.IsNullOrEmpty(label) && String.IsNullOrEmpty(errlabel))
                    Log.Info(this.logComponent, label, Log.Meta.Message);
                else if (!String.IsNullOrEmpty(errlabel))
                    Log.Error(this.logComponent, errlabel, Log.Meta.Message);
                // Progress advances once for each entry that reaches this point. Entries left by
                // continue are not counted, so there can be fewer steps than dictionary entries.
                this.StepProgress();
            }
            string isscroll;
            // Scroll functions are applied after the loop, so they override whatever the loop
            // mapped to F1, F2 and F3, which are FUNC_A to FUNC_C. Both the function IDs and the
            // keyboard mouse events are written, with no isStenomic check, unlike the mouse-button
            // block below. FUNC_C gets the wheel function ID but a middle-click mouse event. Any
            // value but "1", including a missing key, only logs Disable.
            if (deviceProperties.TryGetValue("general_scrollfunctions", out isscroll) && (isscroll == "1"))
            {
                Log.Info(this.logComponent, "General Scrollfunctions: Enable", Log.Meta.Message);
                this.rmSettings[PrideZo.oaButtonID.OA_BUTTONID_FUNC_A] = PrideZo.oaFunctionID.OA_FUNCTIONID_SCROLLUP;
                this.rmSettings[PrideZo.oaButtonID.OA_BUTTONID_FUNC_B] = PrideZo.oaFunctionID.OA_FUNCTIONID_SCROLLDOWN;
                this.rmSettings[PrideZo.oaButtonID.OA_BUTTONID_FUNC_C] = PrideZo.oaFunctionID.OA_FUNCTIONID_MOUSE_WHEEL;

                this.rmSettings.set_Basic_KeyboardSetting_MouseFunction(PrideZo.oaButtonID.OA_BUTTONID_FUNC_A, PrideZo.oaMouseEvent.OA_MOUSE_EVENT_SCROLLUP);
                this.rmSettings.set_Basic_KeyboardSetting_MouseFunction(PrideZo.oaButtonID.OA_BUTTONID_FUNC_B, PrideZo.oaMouseEvent.OA_MOUSE_EVENT_SCROLLDOWN);
                this.rmSettings.set_Basic_KeyboardSetting_MouseFunction(PrideZo.oaButtonID.OA_BUTTONID_FUNC_C, PrideZo.oaMouseEvent.OA_MOUSE_EVENT_MIDDLE);
            }
            else
            {
                Log.Info(this.logComponent, "General Scrollfunctions: Disable", Log.Meta.Message);
            }
            // A missing or empty general_mousebuttons skips this block without logging. "0" maps
            // the buttons straight, "1" swaps them, "2" disables both, and any other value, such
            // as "3", keeps the per-key mappings from the loop and only logs Custom. The keyboard
            // mouse events are written only when isStenomic is true.
            if (!String.IsNullOrEmpty(isswapped))
            {
                switch (isswapped)
                {
                    case "0":
                        Log.Info(this.logComponent, "General Mousebuttons: Right Handed Style", Log.Meta.Message);
                        this.rmSettings[PrideZo.oaButtonID.OA_BUTTONID_MOUSE_L] = PrideZo.oaFunctionID.OA_FUNCTIONID_MOUSE_L;
                        this.rmSettings[PrideZo.oaButtonID.OA_BUTTONID_MOUSE_R] = PrideZo.oaFunctionID.OA_FUNCTIONID_MOUSE_R;

                        if (isStenomic)
                        {
                            this.rmSettings.set_Basic_KeyboardSetting_MouseFunction(PrideZo.oaButtonID.OA_BUTTONID_MOUSE_L, PrideZo.oaMouseEvent.OA_MOUSE_EVENT_LEFT);
                            this.rmSettings.set_Basic_KeyboardSetting_MouseFunction(PrideZo.oaButtonID.OA_BUTTONID_MOUSE_R, PrideZo.oaMouseEvent.OA_MOUSE_EVENT_RIGHT);
                        }
                        break;
                    case "1":
                        Log.Info(this.logComponent, "General Mousebuttons: Left Handed Style", Log.Meta.Message);
                        this.rmSettings[PrideZo.oaButtonID.OA_BUTTONID_MOUSE_L] = PrideZo.oaFunctionID.OA_FUNCTIONID_MOUSE_R;
                        this.rmSettings[PrideZo.oaButtonID.OA_BUTTONID_MOUSE_R] = PrideZo.oaFunctionID.OA_FUNCTIONID_MOUSE_L;

                        if (isStenomic)
                        {
                            this.rmSettings.set_Basic_KeyboardSetting_MouseFunction(PrideZo.oaButtonID.OA_BUTTONID_MOUSE_L, PrideZo.oaMouseEvent.OA_MOUSE_EVENT_RIGHT);
                            this.rmSettings.set_Basic_KeyboardSetting_MouseFunction(PrideZo.oaButtonID.OA_BUTTONID_MOUSE_R, PrideZo.oaMouseEvent.OA_MOUSE_EVENT_LEFT);
                        }
                        break;
                    case "2":
                        Log.Info(this.logComponent, "General Mousebuttons: Disable", Log.Meta.Message);
                        this.rmSettings[PrideZo.oaButtonID.OA_BUTTONID_MOUSE_L] = PrideZo.oaFunctionID.OA_FUNCTIONID_DISABLE;
                        this.rmSettings[PrideZo.oaButtonID.OA_BUTTONID_MOUSE_R] = PrideZo.oaFunctionID.OA_FUNCTIONID_DISABLE;
                        if (isStenomic)
                        {
                            // Two assignments in a row disable the two buttons one at a time.
                            this.rmSettings.Basic_KeyboardSetting_DisableFunction = PrideZo.oaButtonID.OA_BUTTONID_MOUSE_L;
                            this.rmSettings.Basic_KeyboardSetting_DisableFunction = PrideZo.oaButtonID.OA_BUTTONID_MOUSE_R;
                        }
                        break;
                    default:
                        Log.Info(this.logComponent, "General Mousebuttons: Custom", Log.Meta.Message);
                        break;
                }
            }
            // Whenever the method returns, the result is Ok. Unsupported values are only logged,
            // and exceptions that escape the per-case catches propagate to the caller instead of
            // producing a different status.
            return ProfileSyncStatus.Ok;
        }

        /// <summary>
        /// Apply the changed profile to the device. Must be implemented, even if it is wrapping a pass through to/from the 
        /// Minoza API. There is no equivalent for the IOA functionality set
        /// </summary>
        public override void CommitProfile()
        {
            // Transfer is called on rmSettings, the same object every AssignDeviceProfile setter
            // writes to.
            this.rmSettings.Transfer();
        }


        /// <summary>
        /// Dispose and release any internal object references for the RM Worker Interface
        /// </summary>
        public override void Dispose()
        {
            // Releases the three interfaces the constructor wrapped, then lets the base class
            // finish. currentDevice is a cast of the device given to the base constructor and is
            // not released here.
            ReleaseComObject(this.firmupdate);
            ReleaseComObject(this.rmCapabilities);
            ReleaseComObject(this.rmSettings);
            base.Dispose();
        }
    }
}
