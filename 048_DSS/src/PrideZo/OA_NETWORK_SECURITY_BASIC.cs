/*
 * Pairs a network security type with its key string, marshaled as a BSTR, and carries no
 * certificate fields.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace PrideZo
{
  [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.OA_NETWORK_SECURITY_BASIC")]
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct OA_NETWORK_SECURITY_BASIC
  {
    public oaNetworkSecurityType securityType;

    [MarshalAs(UnmanagedType.BStr)]
    public string securityKey;
  }
}
