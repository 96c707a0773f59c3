/*
 * Carries enterprise network security settings: type, EAP method and phase-2 enums, then two
 * certificate structs embedded by value, then identity strings as BSTRs.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace PrideZo
{
  [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.OA_NETWORK_SECURITY_ENTERPRISE")]
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct OA_NETWORK_SECURITY_ENTERPRISE
  {
    public oaNetworkSecurityType securityType;

    public oaNetworkSecurityEAPMethod epaMethod;

    public oaNetworkSecurityPhase2Auth phase2Auth;

    /// <summary>
    /// Both certificates are embedded by value, so their BSTR fields take consecutive slots here;
    /// changing either certificate struct's layout moves id, anonymousId and password.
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
}
