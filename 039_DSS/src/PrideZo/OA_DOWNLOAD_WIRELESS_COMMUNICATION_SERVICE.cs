/*
 * Interop struct naming a host and port for wireless download; the host name is marshaled as a COM
 * BStr.
 */
using System.Runtime.InteropServices;

namespace PrideZo
{
    [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.OA_DOWNLOAD_WIRELESS_COMMUNICATION_SERVICE")]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct OA_DOWNLOAD_WIRELESS_COMMUNICATION_SERVICE
    {
        [MarshalAs(UnmanagedType.BStr)]
        public string hostName;

        public ushort port;
    }
}
