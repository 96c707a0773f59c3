/*
 * Request contract for the UpdateFirmware method, carrying device ID, main and sub firmware
 * versions, and author ID under a "params" member. The constructor fixes the method name and
 * creates an empty params object; Set fills the params object. IsValid runs the base checks and
 * then the checks specific to this command.
 */
using Minoza.Audio.WCSCore.Common;
using Minoza.Audio.WCSCore.Plugin;
using Minoza.Audio.WCSCore.WCSLogger;
using System.Reflection;
using System.Runtime.Serialization;

namespace Minoza.Audio.Command.UpdateFirmware
{
    [DataContract]
    public class UpdateFirmware : RequestBasicInfo
    {
        public UpdateFirmware()
        {
            // The method name is fixed here, so every instance identifies itself as UpdateFirmware
            // whatever fills it later.
            method = "UpdateFirmware";
            updateFirmwareParams = new UpdateFirmwareParams();
        }

        /// <summary>
        /// Serialized under the name "params", while code refers to it as updateFirmwareParams.
        /// </summary>
        [DataMember(Name="params")]
        public UpdateFirmwareParams updateFirmwareParams { get; private set; }

        [DataContract]
        public class UpdateFirmwareParams : AbstractParams
        {
            public UpdateFirmwareParams() { }

            [DataMember(Order = 0)]
            public int deviceid { get; set; }
            [DataMember(Order = 1)]
            public string firmmainversion { get; set; }
            [DataMember(Order = 2)]
            public string firmsubversion { get; set; }
            [DataMember(Order = 3)]
            public string authorid { get; set; }
        }

        /// <summary>
        /// Overwrites every params field, including the interface version that Execute later
        /// compares with its CommandVersion.
        /// </summary>
        public void Set(string version, int pDeviceId, string pfirmmainversion, string pFirmsubversion, string pAuthorid)
        {
            updateFirmwareParams.SetParamVersion(version);
            updateFirmwareParams.deviceid = pDeviceId;
            updateFirmwareParams.firmmainversion = pfirmmainversion;
            updateFirmwareParams.firmsubversion = pFirmsubversion;
            updateFirmwareParams.authorid = pAuthorid;
        }

        public override bool IsValid(ref CommandResult result)
        {
            // Base validation runs first; if it fails, the result it set is left as it is and the
            // checks below are skipped.
            if (base.IsValid(ref result) == false)
            {
                return false;
            }

            try
            {
                // This applies the same double.Parse that Execute uses on the version, so a value
                // such as "abc" is rejected here and logged.
                double.Parse(updateFirmwareParams.version);
            }
            catch
            {
                Logger.LogError(MethodBase.GetCurrentMethod(), "Invalid command. version format error.");
                return false;
            }

            // The FirmwareVersion checks log nothing here and return false directly; deviceid is
            // not checked at all.
            if (new FirmwareVersion().IsValid(updateFirmwareParams.firmmainversion) == false)
            {
                return false;
            }

            if (new FirmwareVersion().IsValid(updateFirmwareParams.firmsubversion) == false)
            {
                return false;
            }

            // Author ID, model name and serial number must be present, because Execute copies them
            // into the device info sent to the SCP server.
            if (updateFirmwareParams.authorid == null)
            {
                Logger.LogError(MethodBase.GetCurrentMethod(), "Invalid command. authorid=null");
                return false;
            }

            if (base.sender.modelname == null)
            {
                Logger.LogError(MethodBase.GetCurrentMethod(), "Invalid command. modelname=null");
                return false;
            }

            if (base.sender.serialno == null)
            {
                Logger.LogError(MethodBase.GetCurrentMethod(), "Invalid command. serialnoe=null");
                return false;
            }

            return true;
        }
    }
}
