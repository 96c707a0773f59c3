/*
 * Defines the GetDictationStatus request body: a method name fixed in the constructor, and a
 * params object holding a protocol version, a list of dictation GUIDs and a removestatusmanagement
 * mode. Set fills the params from raw arguments. IsValid then checks the base fields, that the
 * version parses as a number, that at least one GUID is present and that the mode is 0, 1 or 2.
 * Set must run before IsValid for the list check to pass, because the params start with no
 * dictations.
 */
using System.ComponentModel.Composition;
using System.Globalization;
using System.Reflection;
using System.Runtime.Serialization;
using Minoza.Audio.WCSCore.Common;
using Minoza.Audio.WCSCore.Plugin;
using Minoza.Audio.WCSCore.WCSLogger;

//----------------------------------------
namespace Minoza.Audio.Command.GetDictationStatus
//----------------------------------------
{
    [DataContract]
    public class GetDictationStatus : RequestBasicInfo
    {
        public GetDictationStatus()
        {
            method = "GetDictationStatus";
            getDictationStatusParams = new GetDictationStatusParams();
        }

        [DataMember(Name = "params")]
        public GetDictationStatusParams getDictationStatusParams { get; private set; }

        //----------------------------------------
        public void Set(string version, string[] guids, int pRemovestatusmanagement)
        //----------------------------------------
        {
            getDictationStatusParams.SetParamVersion(version);
            // A null guids array fails here on Length, before any params are changed.
            int guidCnt = guids.Length;
            // An empty array leaves dictations untouched, which on a fresh object is null, so
            // IsValid then rejects the request.
            if (guidCnt > 0)
            {
                var dictations = new Dictation[guidCnt];
                for (int i = 0; i < guidCnt; i++)
                {
                    var dictation = new Dictation();
                    dictation.guid = guids[i];
                    dictations[i] = dictation;
                }

                getDictationStatusParams.dictations = dictations;
            }
            getDictationStatusParams.removestatusmanagement = pRemovestatusmanagement;
        }

        //----------------------------------------
        public override bool IsValid(ref CommandResult result)
        //----------------------------------------
        {
            if (!base.IsValid(ref result))
            {
                return false;
            }

            //check version
            try
            {
                // Parsed with en-US rules so "1.0" is accepted whatever the machine culture; the
                // value is discarded and only a thrown exception matters, so "1,0", "abc" or a
                // null version all fail.
                double.Parse(getDictationStatusParams.version, CultureInfo.GetCultureInfo("en-US"));
            }
            catch
            {
                // Logging
                Logger.LogError(MethodBase.GetCurrentMethod(),
                        string.Format(CultureInfo.CurrentCulture, "Invalid command. version format error."));
                return false;
            }


            if ((getDictationStatusParams.dictations == null) ||
                (getDictationStatusParams.dictations.Length == 0))
            {
                // Logging
                Logger.LogError(MethodBase.GetCurrentMethod(),
                        string.Format(CultureInfo.CurrentCulture, "Invalid command. " +
                        "dictationsLength=0"));
                return false;
            }

            // removestatusmanagement
            int insremovestatusmanagement = getDictationStatusParams.removestatusmanagement;
            // Only 0, 1 and 2 pass; CommandGetDictationStatus treats 1 as removing status for
            // every requested GUID and 2 as removing it only once transcription has finished.
            if ((insremovestatusmanagement < 0) || (insremovestatusmanagement > 2))
            {
                // Logging
                Logger.LogError(MethodBase.GetCurrentMethod(),
                        string.Format(CultureInfo.CurrentCulture, "Invalid command. " +
                        "removestatusmanagement={0}", insremovestatusmanagement));
                return false;
            }
            return true;
        }


        [DataContract]
        public class Dictation
        {
            [DataMember]
            public string guid { get; set; }
        }

        [DataContract]
        public class GetDictationStatusParams : AbstractParams
        {
            public GetDictationStatusParams()
            {
            }

            [DataMember(Order = 0)]
            public Dictation[] dictations { get; set; }

            /// <summary>
            /// EmitDefaultValue = false leaves the member out of serialized output when it is 0.
            /// </summary>
            [DataMember(Order = 1, EmitDefaultValue = false)]
            public int removestatusmanagement { get; set; }
        }
    }
}
