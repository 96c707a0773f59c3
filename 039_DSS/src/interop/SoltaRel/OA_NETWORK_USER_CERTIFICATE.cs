/*
 * User certificate name, file name and password as three BSTRs, embedded by value in
 * OA_NETWORK_SECURITY_ENTERPRISE.
 */
using System.Runtime.InteropServices;

namespace interop.SoltaRel;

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
