/*
 * Holds an IP configuration (assignment mode, address, gateway, prefix length and two DNS servers)
 * as one fixed-layout block for marshaling.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace interop.SoltaRel
{
  /// <summary>
  /// Pack = 1 adds no padding, so the single byte addressPrefixLength sits directly between the
  /// gateway and first DNS arrays.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct OA_NETWORK_IPADDRESS
  {
    public oaIPAddressAssignment assignment;

    /// <summary>
    /// Each address is four octets stored inline; the arrays are fixed at four elements.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = (UnmanagedType)80)]
    public byte[] ipAddress;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = (UnmanagedType)80)]
    public byte[] defaultGateway;

    public byte addressPrefixLength;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = (UnmanagedType)80)]
    public byte[] dnsServer1;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = (UnmanagedType)80)]
    public byte[] dnsServer2;
  }
}
