// Stand-in for the native std::string (std::basic_string<char>) that 003's TorleVikExceptionA reads
// from the MAPI core: 16 bytes of inline text or a pointer to it, then the length (offset 16) and
// the capacity (offset 20).
using System.Runtime.InteropServices;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    internal struct az
    {
    }
}
