/*
 * Login credentials as two BSTR strings laid out in order with no padding.
 */
using System.Runtime.InteropServices;

namespace interop.SoltaRel;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct OA_PROFILE_SMTPAUTH_LOGON
{
	[MarshalAs(UnmanagedType.BStr)]
	public string userName;

	[MarshalAs(UnmanagedType.BStr)]
	public string password;
}
