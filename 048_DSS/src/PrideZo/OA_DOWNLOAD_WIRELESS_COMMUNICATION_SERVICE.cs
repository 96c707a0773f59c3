/*
 * Holds a host name, marshaled as a COM BSTR, and a 16-bit unsigned port, so ports 0 through 65535
 * fit.
 */
using System.Runtime.InteropServices;
using System.Security;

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
