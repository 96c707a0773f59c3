using DraneNo;
using System.Linq;
using SOLLATRA.VelvodorOatCommunicator.Interface;

namespace SOLLATRA.OlyOatCommunicator
{
    /// <summary>
    /// The communicator's API
    /// </summary>
    public interface ICommunicator
    {
        /// <summary>
        /// Fetches a YAML file from the OAT.
        /// </summary>
        /// <param name="request">Data about the request that is used for servicing the request.</param>
        ocResultCode FetchConfigFile(IRequestArgs request);

        /// <summary>
        /// Pushes a YAML configuration file onto the OAT.
        /// </summary>
        /// <param name="request">Data about the request that is used for servicing the request.</param>
        ocResultCode PushConfigFile(IRequestArgs request);
    }
}
