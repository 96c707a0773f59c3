/*
 * Enterprise network security record: three enum fields, then both certificate structs inline,
 * then three BSTR strings.
 */
using System.Runtime.InteropServices;

namespace interop.SoltaRel;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct OA_NETWORK_SECURITY_ENTERPRISE
{
	public oaNetworkSecurityType securityType;

	public oaNetworkSecurityEAPMethod epaMethod;

	public oaNetworkSecurityPhase2Auth phase2Auth;

	/// <summary>
	/// Held by value, so its BSTR fields sit directly in this layout rather than behind a pointer.
	/// </summary>
	public OA_NETWORK_CA_CERTIFICATE caCertificate;

	public OA_NETWORK_USER_CERTIFICATE userCertificate;

	[MarshalAs(UnmanagedType.BStr)]
	public string id;

	[MarshalAs(UnmanagedType.BStr)]
	public string anonymousId;

	[MarshalAs(UnmanagedType.BStr)]
	public string password;
}
