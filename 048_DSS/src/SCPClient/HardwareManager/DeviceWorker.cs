/*
 * Wraps one connected OADevice for the hardware manager: Create picks a subclass by device type,
 * and the base class turns the device's name, serial number and firmware version into the key,
 * udid and version strings sent to the server API. The profile methods are overridable defaults
 * that return nothing, do nothing or report Ok. SetSyncStatus posts the sync result through
 * MainControl's API connection, and the progress methods drive Progress, so callers must set both
 * properties after Create and before those calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using interop.SoltaRel;
using System.Windows.Forms;
using SCPClient.Util;
using System.Collections.Specialized;
using Newtonsoft.Json.Linq;
using Encoding = System.Text.Encoding;

namespace SCPClient.HardwareManager
{
    class DeviceWorker : IDisposable
    {
        /// <summary>
        /// COM VARIANT_BOOL values: true is -1 (all bits set) and false is 0.
        /// </summary>
        protected const short VARIANT_TRUE    = -1;
        protected const short VARIANT_FALSE   =  0;

        public Form_main MainControl { get; set; }
        public ProgressBar Progress { get; set; }

        protected OADevice rawDevice;
        public OADevice DeviceHandle { get { return rawDevice; } }
        public string CurrentDeviceName { get { return rawDevice.DeviceName; } }
        public virtual string CurrentDeviceKey
        {
            get
            {
                // Lower-cases the device name and drops hyphens and spaces, e.g. "AB-12 C" gives
                // "ab12c"; the exact name "RS31" is mapped to "rs31h" instead.
                if (rawDevice.DeviceName == "RS31")
                    return "rs31h";
                else
                    return rawDevice.DeviceName.ToLower().Replace("-", "").Replace(" ", "");
            }
        }
        public virtual string CurrentDeviceUdid { get { return rawDevice.SerialNumber; } }
        public virtual string CurrentDeviceFirmwareVersion
        {
            get
            {
                // The high 16 bits hold the major number and the low 16 the minor, printed with at
                // least two digits: 0x0002000A gives "2.10" and 0x00010005 gives "1.05".
                uint major = rawDevice.FirmwareVersion >> 16;
                uint minor = rawDevice.FirmwareVersion & 0xFFFF;
                return string.Format("{0}.{1:D2}", major, minor);
            }
        }

        protected string logComponent;

        protected IOAFirmwareUpdate firmupdate;
        public IOAFirmwareUpdate FirmwareUpdate { get { return firmupdate; } }
        protected OlyDeviceModel deviceModel;

        protected DeviceWorker(OADevice rawDevice, string logComponent)
        {
            this.rawDevice = rawDevice;
            this.logComponent = logComponent;
            this.deviceModel = rawDevice.GetDeviceModel();
        }

        public static DeviceWorker Create(OADevice rawDevice, string logComponent)
        {
            // Any device type other than these three yields null, so callers must check the result
            // before use.
            switch (rawDevice.DeviceType)
            {
                case oaDeviceType.OA_DEVICE_DVR:
                    return new DvrDeviceWorker(rawDevice, logComponent);
                case oaDeviceType.OA_DEVICE_RM:
                    return new RmDeviceWorker(rawDevice, logComponent);
                case oaDeviceType.OA_DEVICE_FS:
                    return new FsDeviceWorker(rawDevice, logComponent);
                default:
                    return null;
            }

        }

        //------------------------------------------------
        #region プロファイル
        protected void SetSyncStatus(ProfileSyncStatus status)
        {
            // Any status other than Ok is sent as "0"; devicekey and udid come from the virtual
            // properties, so a subclass override changes what is posted.
            MainControl.apiCon.Call(
                "/device/profilesync",
                new NameValueCollection
                {
                    { "username",    MainControl.apiCon.Username },
                    { "devicekey",   this.CurrentDeviceKey },
                    { "udid",        this.CurrentDeviceUdid },
                    { "sync_status", status == ProfileSyncStatus.Ok ? "1" : "0" }
                },
                5000
            );
        }

        public virtual JObject GetCurrentDeviceProfile()
        {
            // Overridable defaults: no profile, no-op assignments and commit, and an Ok status.
            return null;
        }

        public virtual void AssignAuthors(List<JsonAuthor> todo) { }

        public virtual void AssignWorktypes(List<JsonWorktype> todo) { }

        public virtual void AssignNetworks(List<JsonNetworkData> todo) { }

        public virtual ProfileSyncStatus AssignDeviceProfile(Dictionary<string, string> deviceProperties)
        {
            return ProfileSyncStatus.Ok;
        }

        public virtual void CommitProfile() { }
        #endregion
        //----

        //------------------------------------------------
        #region 各モデル向けのShortKeyを、OLYLIBのフォーマットに変換する処理
        protected static void ConvertShortkey(string oat_shortkey,
            ref OA_KEYBOARD_SHORTCUT_FUNCTION oly_shortkey,
            ref string message)
        {
            var msgparts = new List<string>();

            // Both outputs are reset first: modifier starts empty and vKey gets six new zeroed
            // slots, so earlier contents of the ref struct are discarded.
            oly_shortkey.modifier = oaModifierKey.OA_MODIFIER_KEY_NONE;
            oly_shortkey.vKey = new uint[6];

            uint index = 0;
            // Input is a comma-separated list of virtual key codes; 16, 17, 18, 91 and 92 set
            // modifier flags and every other code fills vKey in order, e.g. "17,16,65" gives the
            // CTRL and L-SHIFT flags, vKey[0] = 65 and the message "CTRL + L-SHIFT + A".
            foreach (var keystr in oat_shortkey.Split(','))
            {
                switch(keystr) {
                    case "16":
                        oly_shortkey.modifier |= oaModifierKey.OA_MODIFIER_KEY_LEFT_SHIFT;
                        msgparts.Add("L-SHIFT");
                        continue;
                    case "17":
                        oly_shortkey.modifier |= oaModifierKey.OA_MODIFIER_KEY_LEFT_CTRL;
                        msgparts.Add("CTRL");
                        continue;
                    case "18":
                        oly_shortkey.modifier |= oaModifierKey.OA_MODIFIER_KEY_LEFT_ALT;
                        msgparts.Add("ALT");
                        continue;
                    case "91":
                        oly_shortkey.modifier |= oaModifierKey.OA_MODIFIER_KEY_LEFT_GUI;
                        msgparts.Add("L-WIN");
                        continue;
                    case "92":
                        oly_shortkey.modifier |= oaModifierKey.OA_MODIFIER_KEY_RIGHT_GUI;
                        msgparts.Add("R-WIN");
                        continue;
                    default:
                        break;
                }
                // A seventh non-modifier code overflows vKey and throws IndexOutOfRangeException,
                // and an entry that is not a number from 0 to 65535, including an empty one, makes
                // UInt16.Parse throw.
                oly_shortkey.vKey[index++] = UInt16.Parse(keystr);
                msgparts.Add(((Keys)UInt16.Parse(keystr)).ToString());
            }

            message = string.Join(" + ", msgparts);
        }
        #endregion
        //----


        public void SetProgress(int value)
        {
            // Value must lie between the bar's Minimum and Maximum, or ProgressBar throws
            // ArgumentOutOfRangeException.
            this.Progress.Value = value;
        }

        public void StepProgress()
        {
            this.Progress.PerformStep();
        }

        /// <summary>
        /// Does nothing in the base class; overrides supply any cleanup.
        /// </summary>
        public virtual void Dispose() { }

        /// <summary>
        /// Releases an SDK object's COM wrapper. The recorder stand-in's objects are managed objects,
        /// which Marshal.ReleaseComObject refuses; they need no release.
        /// </summary>
        protected static void ReleaseComObject(object sdkObject)
        {
            if (System.Runtime.InteropServices.Marshal.IsComObject(sdkObject))
                System.Runtime.InteropServices.Marshal.ReleaseComObject(sdkObject);
        }
    }
}
