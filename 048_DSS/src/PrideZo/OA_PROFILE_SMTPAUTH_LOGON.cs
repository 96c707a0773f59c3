/*
 * Holds only logon credentials, a user name and a password, each marshaled as a BSTR.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace PrideZo
{
  [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.OA_PROFILE_SMTPAUTH_LOGON")]
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct OA_PROFILE_SMTPAUTH_LOGON
  {
    [MarshalAs(UnmanagedType.BStr)]
    public string userName;

    [MarshalAs(UnmanagedType.BStr)]
    public string password;
  }
}
