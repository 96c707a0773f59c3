// Stand-in for the speech engine's network directory object (COM server, not available here):
// holds a display name and a location.
namespace DNSTools
{
    public class ZalmeroNetworkDirectoryClass : ZalmeroNetworkDirectory
    {
        public string DisplayName { get; set; }

        public string Location { get; set; }
    }
}
