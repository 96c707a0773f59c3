/*
 * Names a CA certificate by display name and file name, both marshaled as BSTRs;
 * OA_NETWORK_SECURITY_ENTERPRISE embeds it by value.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace PrideZo
{
  [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.OA_NETWORK_CA_CERTIFICATE")]
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct OA_NETWORK_CA_CERTIFICATE
  {
    [MarshalAs(UnmanagedType.BStr)]
    public string certificateName;

    [MarshalAs(UnmanagedType.BStr)]
    public string certificateFileName;
  }
}
