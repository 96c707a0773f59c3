/*
 * Builds the GetDictationStatus reply. SetMethodReturn checks the per-GUID status list and stores
 * it, with a version, in the serialized methodreturn member. The list must be non-empty and every
 * guid must pass WCSGuid.IsValid; otherwise WCSCommandDataInvalidException is thrown before
 * anything is stored.
 */
using System.ComponentModel.Composition;
using System.Runtime.Serialization;
using Minoza.Audio.WCSCore.Common;
using Minoza.Audio.WCSCore.Plugin;

//----------------------------------------
namespace Minoza.Audio.Command.GetDictationStatus
//----------------------------------------
{
    [DataContract]
    public class ResponseGetDictationStatus : ResponseBasicInfo
    {
        [DataMember(EmitDefaultValue = false)]
        private MethodReturn methodreturn { get; set; }

        //----------------------------------------
        public void SetMethodReturn(string version, DictationStatus[] dictationStatus)
        //----------------------------------------
        {
            if (dictationStatus == null || dictationStatus.Length == 0)
            {
                throw new WCSCommandDataInvalidException();
            }

            foreach (var status in dictationStatus)
            {
                string guid = status.guid;
                if (!(new WCSGuid()).IsValid(guid))
                {
                    throw new WCSCommandDataInvalidException();
                }
            }

            // Created on first use, so a response that never receives a result leaves methodreturn
            // null and EmitDefaultValue = false omits it; repeated calls reuse the object and
            // overwrite the list.
            if (methodreturn == null)
            {
                this.methodreturn = new MethodReturn();
            }

            this.methodreturn.SetParamVersion(version);
            this.methodreturn.dictationstatus = dictationStatus;
        }

        [DataContract]
        public class DictationStatus
        {
            [DataMember(Order = 0)]
            public string guid { get; set; }

            [DataMember(Order = 1)]
            public int status { get; set; }
        }

        [DataContract]
        public class MethodReturn : AbstractParams
        {
            [DataMember]
            public DictationStatus[] dictationstatus { get; set; }

            public MethodReturn()
            {
            }
        }
    }
}
