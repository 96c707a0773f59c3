/*
 * Identifies a user certificate by name, file name and certificate password, all three marshaled
 * as BSTRs, and is embedded by value in OA_NETWORK_SECURITY_ENTERPRISE.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace PrideZo
{
  [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.OA_NETWORK_USER_CERTIFICATE")]
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct OA_NETWORK_USER_CERTIFICATE
  {
    [MarshalAs(UnmanagedType.BStr)]
    public string certificateName;

    [MarshalAs(UnmanagedType.BStr)]
    public string certificateFileName;

    [MarshalAs(UnmanagedType.BStr)]
    public string certificatePassword;
  }
}
