/*
 * Security type plus a key string, packed with no padding and the key marshaled as a BSTR.
 */
using System.Runtime.InteropServices;

namespace interop.SoltaRel;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct OA_NETWORK_SECURITY_BASIC
{
	public oaNetworkSecurityType securityType;

	[MarshalAs(UnmanagedType.BStr)]
	public string securityKey;
}
