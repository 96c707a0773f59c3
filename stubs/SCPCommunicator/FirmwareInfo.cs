// Stand-in for the device-management (SCP) server client library: a firmware file fetched from the
// server (folder, file name and the version it installs); all null when there is no update.
namespace Minoza.Audio.SCPCommunicator
{
    public class FirmwareInfo
    {
        public string Path { get; set; }
        public string FileName { get; set; }
        public string FirmVersion { get; set; }
    }
}
