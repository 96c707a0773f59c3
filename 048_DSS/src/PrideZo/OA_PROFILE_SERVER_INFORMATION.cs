/*
 * Names a server endpoint: a BSTR server name, a 16-bit unsigned port (0–65535), and the
 * oaProfileSecurityType for that connection.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace PrideZo
{
  [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.OA_PROFILE_SERVER_INFORMATION")]
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct OA_PROFILE_SERVER_INFORMATION
  {
    [MarshalAs(UnmanagedType.BStr)]
    public string serverName;

    public ushort port;

    public oaProfileSecurityType securityType;
  }
}
