/*
 * Declares two single-bit uint flags, Read and Write, which can be combined with bitwise OR.
 */
using System.Windows.Forms;

namespace DSS.CFAWrapperLib
{
    enum FileAcess_VPN : uint
    {
        Read = 0x80000000,
        Write = 0x40000000
    }
}
