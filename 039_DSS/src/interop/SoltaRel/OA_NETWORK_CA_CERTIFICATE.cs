/*
 * Two BSTR strings naming a CA certificate, embedded by value inside
 * OA_NETWORK_SECURITY_ENTERPRISE.
 */
using System.Runtime.InteropServices;

namespace interop.SoltaRel;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct OA_NETWORK_CA_CERTIFICATE
{
	[MarshalAs(UnmanagedType.BStr)]
	public string certificateName;

	[MarshalAs(UnmanagedType.BStr)]
	public string certificateFileName;
}
