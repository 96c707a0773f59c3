/*
 * Reply contract for UpdateFirmware, which adds an optional methodreturn block holding the main
 * and sub firmware versions. SetMethodReturn creates the block on first use and overwrites its
 * fields on later calls.
 */
using Minoza.Audio.WCSCore.Plugin;
using System.Runtime.Serialization;

namespace Minoza.Audio.Command.UpdateFirmware
{
    [DataContract]
    public class ResponseUpdateFirmware : ResponseBasicInfo
    {
        [DataContract]
        public class MethodReturn : AbstractParams
        {
            public MethodReturn()
            {
                firmmainversion = "";
                firmsubversion = "";
            }

            [DataMember(Order = 0)]
            public string firmmainversion { get; set; }
            [DataMember(Order = 1)]
            public string firmsubversion { get; set; }
        }

        /// <summary>
        /// With EmitDefaultValue false, the block is left out of the serialized reply until
        /// SetMethodReturn has created it.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        private MethodReturn methodreturn { get; set; }

        public void SetMethodReturn(string version, string firmmainversion, string firmsubversion)
        {
            if (methodreturn == null)
            {
                methodreturn = new MethodReturn();
            }

            // The version stamps the block with the command's interface version.
            methodreturn.SetParamVersion(version);
            methodreturn.firmmainversion = firmmainversion;
            methodreturn.firmsubversion = firmsubversion;
        }
    }
}
