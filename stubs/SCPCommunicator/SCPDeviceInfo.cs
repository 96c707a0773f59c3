// Stand-in for the device-management (SCP) server client library: the recorder that asks.
namespace Minoza.Audio.SCPCommunicator
{
    public class SCPDeviceInfo
    {
        public string AuthorID { get; set; }
        public string ModelName { get; set; }
        public string SerialNo { get; set; }
        public string FirmwareVersion { get; set; }
    }
}
