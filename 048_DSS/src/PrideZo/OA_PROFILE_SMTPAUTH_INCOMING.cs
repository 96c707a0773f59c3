/*
 * Repeats the three server fields of OA_PROFILE_SERVER_INFORMATION in the same order and adds user
 * name and password BSTRs, so the first three fields share one layout.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace PrideZo
{
  [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.OA_PROFILE_SMTPAUTH_INCOMING")]
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct OA_PROFILE_SMTPAUTH_INCOMING
  {
    [MarshalAs(UnmanagedType.BStr)]
    public string serverName;

    public ushort port;

    public oaProfileSecurityType securityType;

    [MarshalAs(UnmanagedType.BStr)]
    public string userName;

    [MarshalAs(UnmanagedType.BStr)]
    public string password;
  }
}
