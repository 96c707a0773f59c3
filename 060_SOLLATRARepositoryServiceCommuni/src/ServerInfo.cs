/*
 * Holds the repository server address and port, which cannot change after construction.
 * RSCommunicator builds one and hands it to SyncExecutor, so targeting another server needs a new
 * instance.
 */
namespace SOLLATRA.RepositoryServiceCommunicator
{
    /// <summary>
    /// class of RS Server information
    /// </summary>
    class ServerInfo
    {
        private string address;
        private int port;

        internal ServerInfo(string serverAddress, int serverPort)
        {
            address = serverAddress;
            port = serverPort;
        }

        internal string Address
        {
            get { return address; }
        }
        internal int Port
        {
            get { return port; }
        }
    }
}
