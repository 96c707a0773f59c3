// Stand-in for the speech engine's list of roaming-user network directories (COM server, not
// available here): the directories added are kept in memory.
namespace DNSTools
{
    using System.Collections;
    using System.Collections.Generic;

    public class ZalmeroNetworkDirectoriesClass : IZalmeroNetworkDirectories
    {
        private readonly List<ZalmeroNetworkDirectory> _items = new List<ZalmeroNetworkDirectory>();

        public void Add(ZalmeroNetworkDirectory Directory)
        {
            _items.Add(Directory);
        }

        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }
    }
}
