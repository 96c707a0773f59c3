/*
 * Defines the GetWCSStatus request and response contracts and the command that answers it. Execute
 * fills the response with the command version and a status of 0, then reports success. The
 * response's nested return block is created on the first SetMethodReturn call and reused by later
 * calls.
 */
using Minoza.Audio.WCSCore.Plugin;
using Minoza.Audio.WCSCore.Common;

#pragma warning disable format
namespace Minoza.Audio.Command.GetWCSStatus
{
    // request
    [System.Runtime.Serialization.DataContract]
    public class GetWCSStatus : RequestBasicInfo
    {
        public GetWCSStatus()
        {
            // The request carries the same method name that the plugin export metadata uses.
            method = "GetWCSStatus";
        }
    }

    internal class CommandGetWCSStatus : AbstractWCSCommand<GetWCSStatus, ResponseGetWCSStatus>
    {
        public override string CommandVersion => "1.0";

        protected override void Execute()
        {
            var request = DataContract;

            ResponseContract.SetMethodReturn(CommandVersion, 0) ;
            Result = CommandResult.Success;
        }
    }

    // response
    [System.Runtime.Serialization.DataContract]
    public class ResponseGetWCSStatus : ResponseBasicInfo
    {
        /// <summary>
        /// With EmitDefaultValue false, the return block is left out of the serialized response
        /// until SetMethodReturn has created it.
        /// </summary>
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
        private MethodReturn methodreturn { get; set; }

        public void SetMethodReturn(string version, int pWcsstatus)
        {
            if (methodreturn == null)
            {
                methodreturn = new MethodReturn();
            }

            methodreturn.SetParamVersion(version);
            methodreturn.wcsstatus = pWcsstatus;
        }

        [System.Runtime.Serialization.DataContract]
        public class MethodReturn : AbstractParams
        {
            [System.Runtime.Serialization.DataMember]
            public int wcsstatus { get; set; }
        }
    }
}
