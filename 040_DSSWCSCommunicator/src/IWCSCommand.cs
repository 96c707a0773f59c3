/*
 * Lets HttpCommunicator get a command's request body and return its reply.
 */
using DSS.WCSCommunicator.JSONContract;

namespace DSS.WCSCommunicator
{
    internal interface IWCSCommand
    {
        string GetRequestJsonString();
        void SetResponseJsonString(string response);
    }
}
