// Stand-in for the device-management (SCP) server client library: where the server is.
namespace Minoza.Audio.SCPCommunicator
{
    public class SCPServerInfo
    {
        public string Address { get; set; }
        public ushort Port { get; set; }
        public bool Https { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public int MaxConnections { get; set; }
    }
}
