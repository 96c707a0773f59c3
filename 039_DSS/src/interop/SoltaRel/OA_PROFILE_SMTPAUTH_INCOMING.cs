/*
 * Starts with the same three fields as OA_PROFILE_SERVER_INFORMATION, so their offsets match, then
 * adds user name and password BSTRs.
 */
using System.Runtime.InteropServices;

namespace interop.SoltaRel;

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
